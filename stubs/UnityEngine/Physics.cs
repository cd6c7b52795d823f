// Stand-in for the Unity engine's physics: plain 2D bodies moved by gravity and forces, box
// triggers that send OnTriggerEnter2D / OnTriggerExit2D, and 3D bodies that move by their velocity.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1f;
		public float mass = 1f;
		internal Vector2 force;
		internal float torque;

		public void AddForce(Vector2 value) { AddForce(value, ForceMode2D.Force); }
		public void AddForce(Vector2 value, ForceMode2D mode)
		{
			if (mode == ForceMode2D.Impulse) velocity = velocity + value / mass;
			else force = force + value;
		}
		public void AddTorque(float value) { torque += value; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);
	}

	public class BoxCollider : Behaviour { }

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static readonly HashSet<(BoxCollider2D, BoxCollider2D)> sTouching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		static bool Live(GameObject go) { return !go.destroyed && go.activeInHierarchy; }

		static Rigidbody2D Body(Transform t)
		{
			for (; t != null; t = t.parent)
			{
				Rigidbody2D body = t.GetComponent<Rigidbody2D>();
				if (body != null) return body;
			}
			return null;
		}

		static bool Overlap(BoxCollider2D a, BoxCollider2D b)
		{
			Vector3 sa = a.transform.lossyScale, sb = b.transform.lossyScale;
			Vector3 ca = a.transform.position + (Vector3)new Vector2(a.offset.x * sa.x, a.offset.y * sa.y);
			Vector3 cb = b.transform.position + (Vector3)new Vector2(b.offset.x * sb.x, b.offset.y * sb.y);
			return Mathf.Abs(ca.x - cb.x) < (Mathf.Abs(a.size.x * sa.x) + Mathf.Abs(b.size.x * sb.x)) / 2
				&& Mathf.Abs(ca.y - cb.y) < (Mathf.Abs(a.size.y * sa.y) + Mathf.Abs(b.size.y * sb.y)) / 2;
		}

		/// <summary>Moves the bodies one fixed step, then sends the trigger messages of pairs that
		/// began or ended touching; a pair whose collider was disabled is dropped unannounced.</summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			foreach (GameObject go in Engine.Live())
			{
				if (!go.activeInHierarchy) continue;
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body != null)
				{
					body.velocity = body.velocity + (gravity * body.gravityScale + body.force / body.mass) * dt;
					body.angularVelocity += body.torque / body.mass * dt;
					body.force = Vector2.zero;
					body.torque = 0;
					go.transform.position += (Vector3)(body.velocity * dt);
					go.transform.rotation = go.transform.rotation * Quaternion.Euler(new Vector3(0, 0, body.angularVelocity * dt));
				}
				Rigidbody body3 = go.GetComponent<Rigidbody>();
				// 3D bodies move only by their velocity here and get no gravity, while Unity's
				// Rigidbody applies gravity by default.
				if (body3 != null) go.transform.position += body3.velocity * dt;
			}

			List<BoxCollider2D> colliders = new List<BoxCollider2D>();
			foreach (Object o in Engine.FindAll(typeof(BoxCollider2D)))
				if (((BoxCollider2D)o).enabled) colliders.Add((BoxCollider2D)o);
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					BoxCollider2D a = colliders[i], b = colliders[j];
					Rigidbody2D ba = Body(a.transform), bb = Body(b.transform);
					// Any two overlapping enabled boxes count as triggers when at least one has a
					// body and they do not share it; bodies never collide solidly here, unlike
					// Unity.
					if ((ba == null && bb == null) || ba == bb || !Overlap(a, b)) continue;
					now.Add(a.id < b.id ? (a, b) : (b, a));
				}

			List<(BoxCollider2D, BoxCollider2D, string)> messages = new List<(BoxCollider2D, BoxCollider2D, string)>();
			foreach ((BoxCollider2D a, BoxCollider2D b) pair in now)
				if (!sTouching.Contains(pair)) messages.Add((pair.a, pair.b, "OnTriggerEnter2D"));
			foreach ((BoxCollider2D a, BoxCollider2D b) pair in sTouching)
				if (!now.Contains(pair) && pair.a.enabled && pair.b.enabled && Live(pair.a.gameObject) && Live(pair.b.gameObject))
					messages.Add((pair.a, pair.b, "OnTriggerExit2D"));
			sTouching.Clear();
			sTouching.UnionWith(now);

			foreach ((BoxCollider2D a, BoxCollider2D b, string message) m in messages)
			{
				m.a.gameObject.SendMessage(m.message, m.b);
				m.b.gameObject.SendMessage(m.message, m.a);
			}
		}

		internal static void Reset() { sTouching.Clear(); }
	}
}
