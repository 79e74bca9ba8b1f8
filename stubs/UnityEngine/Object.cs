// Stand-in for the Unity engine: objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Clones only this one object: child objects are not copied, and an original that is not a
		/// GameObject throws on the cast, unlike Unity, which clones the whole hierarchy and takes
		/// any Object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			// References to the original's own parts point at the copy's.
			var map = new Dictionary<object, object> { { source, copy }, { source.transform, copy.transform } };
			var pairs = new List<Component[]>();
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				copy.Add(n);
				map[c] = n;
				pairs.Add(new[] { c, n });
			}
			foreach (Component[] p in pairs)
				for (Type t = p[0].GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(p[0]);
						f.SetValue(p[1], v != null && map.TryGetValue(v, out object m) ? m : v);
					}
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t) { Engine.destroys.Add((obj, Engine.time + t)); }

		public static void DestroyImmediate(Object obj) { Engine.Remove(obj); }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return o is Object other && this == other; }

		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		// A new object joins the scene; Engine.Prefab keeps one out of it.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }

		/// <summary>
		/// Only sets the flag here; no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Add(c);
			return c;
		}

		internal void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			c.Resume();
			return c;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, due = Engine.time + time, rate = repeatRate });
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;

		// Runs to the next yield; a routine that goes on waits in the engine's list.
		internal void Resume()
		{
			Engine.routines.Remove(this);
			if (!routine.MoveNext())
				return;
			frame = Engine.frame;
			Engine.routines.Add(this);
		}

		internal bool Ready()
		{
			// Any yielded value other than an AsyncOperation resumes on the next frame here,
			// unlike Unity, where each yield instruction keeps its own wait.
			return routine.Current is AsyncOperation op ? op.isDone : frame < Engine.frame;
		}
	}

	// Left-handed, y up, z forward; Euler angles in degrees, applied z, then x, then y.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// Assigning parent here keeps localPosition, so the world position moves with the new
		/// parent, unlike Unity, where setting parent keeps the world position.
		/// </summary>
		public Transform parent;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		internal Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * Vector3.Scale(localScale, p);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 0)
				rotation = Quaternion.LookRotation(dir, Vector3.up);
		}
	}
}
