// Stand-in for Unity 4's engine (UnityEngine): sphere-shaped colliders with trigger messages,
// overlap and ray queries, rigidbodies without gravity, and straight-line navigation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		internal virtual float Radius { get { return 0.5f; } }
		internal Vector3 WorldCenter { get { return transform.position + transform.rotation * center; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Radius { get { return radius; } }
	}

	/// <summary>Counts as a sphere of its radius around its center.</summary>
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override float Radius { get { return radius; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1, drag;

		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
			case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
			case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			case ForceMode.VelocityChange: velocity += force; break;
			}
		}

		internal void Move(float dt)
		{
			transform.position += velocity * dt;
			velocity *= Math.Max(0, 1 - drag * dt);
		}
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Clear() { touching.Clear(); }

		static bool Overlap(Collider a, Collider b) { return Vector3.Distance(a.WorldCenter, b.WorldCenter) < a.Radius + b.Radius; }

		static Transform Root(Transform t) { while (t.parent != null) t = t.parent; return t; }

		/// <summary>One physics step: rigidbodies move, then trigger pairs get Enter, Stay and Exit.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody r in Engine.Live<Rigidbody>()) r.Move(dt);
			Collider[] all = Engine.Live<Collider>().ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			// Neither collider needs a rigidbody here, whereas Unity sends trigger messages only
			// when at least one collider of the pair has one.
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && Root(all[i].transform) != Root(all[j].transform) && Overlap(all[i], all[j]))
						now.Add((all[i], all[j]));
			foreach (var pair in now) Message(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToArray())
				if (pair.Item1 && pair.Item2) Message(pair, "OnTriggerExit");
			touching = now;
		}

		static void Message((Collider, Collider) pair, string method)
		{
			pair.Item1.gameObject.SendMessage(method, pair.Item2);
			pair.Item2.gameObject.SendMessage(method, pair.Item1);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Engine.Live<Collider>().Where(c => Vector3.Distance(c.WorldCenter, position) < c.Radius + radius).ToArray();
		}

		/// <summary>The nearest non-trigger collider along the ray within the distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Engine.Live<Collider>())
			{
				if (c.isTrigger) continue;
				Vector3 m = origin - c.WorldCenter;
				float b = Vector3.Dot(m, d), q = m.sqrMagnitude - c.Radius * c.Radius;
				float disc = b * b - q;
				if (disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				// A ray that starts inside a sphere hits it at distance 0 in this stub, whereas
				// Unity does not detect colliders that contain the ray's origin.
				if (t < 0) t = 0;
				if (q > 0 && b > 0) continue;
				if (t <= distance && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>Walks straight toward its destination each frame, facing it.</summary>
	public class NavMeshAgent : Behaviour, IMoving
	{
		public float speed = 3.5f, stoppingDistance = 0.1f;
		Vector3 target;
		bool walking;

		public Vector3 destination { get { return target; } set { target = value; walking = true; } }
		public void Stop(bool stopUpdates) { walking = false; }
		public void Resume() { walking = true; }

		void IMoving.Tick(float dt)
		{
			if (!walking) return;
			Vector3 to = target - transform.position;
			to.y = 0;
			float distance = to.magnitude;
			if (distance <= stoppingDistance) return;
			transform.rotation = Quaternion.LookRotation(to);
			transform.position += to.normalized * Math.Min(speed * dt, distance);
		}
	}
}
