// Stand-in for the Unity engine: the frame loop (Engine is the host's handle on it), time, levels,
// input, screen and log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invoke
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
		}

		// The scene's objects, for the host to read.
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<(Object obj, double due)> destroys = new List<(Object, double)>();
		internal static List<Invoke> invokes = new List<Invoke>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static int frame, levelFrame;
		internal static double time { get { return frame * (double)Time.deltaTime; } }
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static (string name, int index, AsyncOperation op)? pendingLevel;

		// Called when a level has loaded, for the host to build it.
		public static Action levelLoaded;

		public static void Reset()
		{
			scene.Clear(); destroys.Clear(); invokes.Clear(); routines.Clear(); contacts.Clear();
			frame = levelFrame = 0;
			pendingLevel = null;
			Application.Reset();
			Input.Reset();
			Random.generator = new System.Random(0);
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			RenderTexture.active = null;
		}

		// A prefab is kept out of the scene: it never starts, updates or collides.
		public static GameObject Prefab(GameObject go)
		{
			scene.Remove(go);
			return go;
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
		{
			return go.components.OfType<MonoBehaviour>().ToList();
		}

		static IEnumerable<MonoBehaviour> Active()
		{
			return scene.Where(go => go.active).SelectMany(Behaviours);
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
				Frame();
		}

		static void Frame()
		{
			frame++;
			// Awake is sent at the start of the first frame the object is active in, not when it
			// is created as in Unity.
			foreach (MonoBehaviour b in Active().Where(b => !b.awoken).ToList())
				if (Alive(b)) { b.awoken = true; Send(b, "Awake"); }
			foreach (MonoBehaviour b in Active().Where(b => !b.started).ToList())
				if (Alive(b)) { b.started = true; Send(b, "Start"); }
			// Moves each rigidbody by its velocity alone, with no gravity, drag or collision
			// response, unlike Unity, where gravity is on by default.
			foreach (Rigidbody r in scene.Where(go => go.active).Select(go => go.GetComponent<Rigidbody>()).Where(r => r != null))
				r.transform.position += r.velocity * Time.deltaTime;
			Triggers();
			foreach (MonoBehaviour b in Active().ToList())
				if (Alive(b) && b.started) Send(b, "Update");
			foreach (Invoke inv in invokes.ToList())
				if (Alive(inv.owner) && time >= inv.due - 1e-9)
				{
					inv.due += inv.rate;
					Send(inv.owner, inv.method);
				}
			foreach (Coroutine c in routines.ToList())
				if (Alive(c.owner) && c.Ready()) c.Resume();
			foreach (GameObject cam in scene.ToList().Where(go => go.active && go.camera != null))
			{
				SendAll(cam, "OnPreRender");
				SendAll(cam, "OnPostRender");
			}
			foreach (var d in destroys.ToList())
				if (time >= d.due - 1e-9) { destroys.Remove(d); Remove(d.obj); }
			if (pendingLevel is var (name, index, op))
			{
				pendingLevel = null;
				foreach (GameObject go in scene.ToList()) Remove(go);
				invokes.Clear(); routines.Clear(); destroys.Clear(); contacts.Clear();
				Application.loadedLevelName = name;
				Application.loadedLevel = index;
				levelFrame = frame;
				op.isDone = true;
				levelLoaded?.Invoke();
			}
			Input.EndFrame();
		}

		// Calls OnTriggerEnter on both objects when two sphere colliders begin to overlap.
		static void Triggers()
		{
			// Neither collider needs isTrigger or a Rigidbody here, unlike Unity; only sphere
			// colliders of active objects take part, and OnTriggerStay and OnTriggerExit are never
			// sent.
			var all = scene.Where(go => go.active).SelectMany(go => go.components.OfType<SphereCollider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (Vector3.Distance(all[i].center, all[j].center) <= all[i].worldRadius + all[j].worldRadius)
						now.Add((all[i], all[j]));
			foreach (var (a, b) in now.Where(p => !contacts.Contains(p)).ToList())
			{
				SendAll(a.gameObject, "OnTriggerEnter", b);
				SendAll(b.gameObject, "OnTriggerEnter", a);
			}
			contacts = now;
		}

		static bool Alive(Object o) { return !o.destroyed; }

		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			if (!messages.TryGetValue((b.GetType(), message), out MethodInfo m))
				messages[(b.GetType(), message)] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters().Length == args.Length)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// The message to each live behaviour of the object.
		static void SendAll(GameObject go, string message, params object[] args)
		{
			foreach (MonoBehaviour b in Behaviours(go))
				if (Alive(b)) Send(b, message, args);
		}

		internal static void Remove(Object obj)
		{
			if (obj is GameObject go)
			{
				// Destroying an object here leaves its child objects in the scene, unlike Unity,
				// which destroys the whole hierarchy.
				scene.Remove(go);
				foreach (Component c in go.components) c.destroyed = true;
			}
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}

		internal static AsyncOperation Load(string name, int index)
		{
			AsyncOperation op = new AsyncOperation();
			pendingLevel = (name, index, op);
			return op;
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 1/60 second in this stub, unlike Unity, where it is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
		public static float timeSinceLevelLoad { get { return (float)((Engine.frame - Engine.levelFrame) * (double)deltaTime); } }
	}

	public enum RuntimePlatform { Android, WindowsPlayer }

	public static class Application
	{
		// With no build settings here, a load by name gives loadedLevel -1, one by index no name.
		public static string loadedLevelName;
		public static int loadedLevel;
		public static RuntimePlatform platform;
		// Set when the game asks to quit, for the host to read.
		public static bool quitRequested;

		internal static void Reset()
		{
			loadedLevelName = null;
			loadedLevel = -1;
			platform = RuntimePlatform.Android;
			quitRequested = false;
		}

		public static void LoadLevel(string name) { Engine.Load(name, -1); }
		public static void LoadLevel(int index) { Engine.Load(null, index); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.Load(name, -1); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.Load(null, index); }
		public static void Quit() { quitRequested = true; }
	}

	public enum KeyCode { Escape }

	// The host holds and releases buttons and keys with SetButton and SetKey.
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();

		internal static void Reset() { held.Clear(); last.Clear(); }
		internal static void EndFrame() { last = new HashSet<string>(held); }

		public static void SetButton(string name, bool down) { if (down) held.Add(name); else held.Remove(name); }
		public static void SetKey(KeyCode key, bool down) { SetButton("key " + key, down); }

		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return held.Contains(name) && !last.Contains(name); }
		public static bool GetButtonUp(string name) { return !held.Contains(name) && last.Contains(name); }
		public static bool GetKey(KeyCode key) { return held.Contains("key " + key); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		/// <summary>
		/// Draws nothing here; Unity draws these lines in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}
}
