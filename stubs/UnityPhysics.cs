// Stand-in for the Unity engine (UnityEngine): physics. Every collider is a sphere; a rigidbody only
// moves by its velocity. Contacts send OnTriggerEnter/OnTriggerExit/OnCollisionEnter by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;
	}

	public class CapsuleCollider : Collider { }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static Collider[] live() { return Engine.live_components<Collider>().Where(c => c.enabled).ToArray(); }

		internal static void update_contacts()
		{
			Collider[] cs = live();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Length; i++)
				for (int j = i + 1; j < cs.Length; j++)
				{
					Collider a = cs[i], b = cs[j];
					if (!a.GetComponent<Rigidbody>() && !b.GetComponent<Rigidbody>()) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Engine.send_all(a.gameObject, "OnTriggerEnter", b);
						Engine.send_all(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Engine.send_all(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						Engine.send_all(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			foreach ((Collider a, Collider b) in contacts)
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && cs.Contains(a) && cs.Contains(b))
				{
					Engine.send_all(a.gameObject, "OnTriggerExit", b);
					Engine.send_all(b.gameObject, "OnTriggerExit", a);
				}
			contacts = now;
		}

		// The nearest non-trigger sphere the ray enters within maxDistance; a sphere that holds the
		// origin is skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in live())
			{
				Vector3 oc = origin - c.transform.position;
				// Trigger colliders are never hit here, unlike Unity, whose raycasts hit triggers
				// by default.
				if (c.isTrigger || oc.magnitude <= c.radius) continue;
				float b = Vector3.Dot(oc, d), disc = b * b - Vector3.Dot(oc, oc) + c.radius * c.radius;
				if (disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t > best) continue;
				best = t;
				Vector3 point = origin + d * t;
				hitInfo = new RaycastHit { point = point, normal = (point - c.transform.position).normalized, collider = c };
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity); }
	}
}
