// Stand-in for the Unity engine: plain physics. Colliders are axis-aligned boxes, rigidbodies move by their velocity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A box of size around its object's position.</summary>
	public class Collider : Behaviour
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		internal Vector3 min => transform.position - size / 2;
		internal Vector3 max => transform.position + size / 2;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		/// <summary>A force over one 0.02 s physics step.</summary>
		public void AddForce(Vector3 force) { velocity += force / mass * 0.02f; }
	}

	[RequireComponent(typeof(Rigidbody))]
	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray) => Raycast(ray, out _);
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			float best = float.PositiveInfinity;
			// A box that contains the ray's origin is hit at distance 0 here, whereas Unity does
			// not report colliders the ray starts inside.
			foreach (Collider c in Colliders())
			{
				float d = Entry(ray, c.min, c.max);
				if (d < best) { best = d; hit = new RaycastHit { collider = c, point = ray.origin + ray.direction * d }; }
			}
			return hit.collider != null;
		}

		static float Entry(Ray ray, Vector3 min, Vector3 max)
		{
			float near = 0, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return float.PositiveInfinity;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : float.PositiveInfinity;
		}

		static List<Collider> Colliders() => Host.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		internal static void Reset() { touching.Clear(); }

		/// <summary>Moves the rigidbodies, then tells each newly touching pair (OnCollisionEnter) and each pair in a trigger (OnTriggerStay).</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Host.Live().SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
			{
				ConstantForce push = body.GetComponent<ConstantForce>();
				if (push != null && push.enabled) body.velocity += push.force / body.mass * dt;
				// No gravity is applied, unlike a Unity Rigidbody, which uses gravity by default.
				body.transform.position += body.velocity * dt;
			}
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.GetComponentInParent<Rigidbody>() == null && b.GetComponentInParent<Rigidbody>() == null) continue;
					Vector3 lo = new Vector3(Math.Max(a.min.x, b.min.x), Math.Max(a.min.y, b.min.y), Math.Max(a.min.z, b.min.z));
					Vector3 hi = new Vector3(Math.Min(a.max.x, b.max.x), Math.Min(a.max.y, b.max.y), Math.Min(a.max.z, b.max.z));
					if (lo.x > hi.x || lo.y > hi.y || lo.z > hi.z) continue;
					// Only OnTriggerStay and OnCollisionEnter are sent; Unity also sends enter and
					// exit messages for triggers, and stay and exit messages for collisions.
					if (a.isTrigger || b.isTrigger)
					{
						Host.Send(a.gameObject, "OnTriggerStay", b);
						Host.Send(b.gameObject, "OnTriggerStay", a);
						continue;
					}
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					ContactPoint[] contact = { new ContactPoint { point = (lo + hi) / 2 } };
					Host.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b, contacts = contact });
					Host.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a, contacts = contact });
				}
			touching = now;
		}
	}
}
