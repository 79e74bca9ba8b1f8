// Stand-in for the Unity engine: colliders, rigidbodies, cameras and ray casts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		/// <summary>
		/// The sphere always sits at the object's position in this stub, unlike Unity, which adds
		/// the collider's own center offset.
		/// </summary>
		internal Vector3 center { get { return transform.position; } }
		internal float worldRadius
		{
			get { Vector3 s = transform.localScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			RaycastHit[] hits = RaycastAll(ray, distance);
			hitInfo = hits.OrderBy(h => h.distance).FirstOrDefault();
			return hits.Length > 0;
		}

		// In scene order, not sorted by distance; a collider that the ray starts inside is not hit.
		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			var hits = new List<RaycastHit>();
			foreach (GameObject go in Engine.scene.Where(go => go.active))
				foreach (SphereCollider s in go.components.OfType<SphereCollider>())
				{
					Vector3 oc = ray.origin - s.center;
					float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - s.worldRadius * s.worldRadius;
					float disc = b * b - c;
					float t = -b - (float)Math.Sqrt(Math.Max(disc, 0));
					if (c > 0 && disc >= 0 && t >= 0 && t <= distance)
						hits.Add(new RaycastHit { collider = s, distance = t });
				}
			return hits.ToArray();
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60, aspect = 1, nearClipPlane = 0.3f, farClipPlane = 1000;
		public Color backgroundColor;
		Matrix4x4? projection;

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (projection.HasValue)
					return projection.Value;
				float f = 1 / (float)Math.Tan(fieldOfView * Math.PI / 360), n = nearClipPlane, d = farClipPlane;
				return new Matrix4x4 { m00 = f / aspect, m11 = f, m22 = -(d + n) / (d - n), m23 = -2 * d * n / (d - n), m32 = -1 };
			}
			set { projection = value; }
		}

		// From the camera's position through the viewport point (0..1 on each axis).
		public Ray ViewportPointToRay(Vector3 position)
		{
			float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
			Vector3 dir = new Vector3((2 * position.x - 1) * t * aspect, (2 * position.y - 1) * t, 1);
			// The ray starts at the camera's position in this stub, unlike Unity, where it starts
			// on the near clip plane.
			return new Ray(transform.position, transform.rotation * dir);
		}
	}
}
