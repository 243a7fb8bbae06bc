// Stand-in for the Unity engine's 2D physics: colliders that touch where their transforms put their
// shapes, bodies moved by gravity and forces, contact messages and a point query. There is no
// collision response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		/// <summary>
		/// Overlap is computed from the colliders' current transforms at the moment of the call.
		/// Unity instead answers from the contacts found in the last physics step, so a collider
		/// moved since that step can read differently here.
		/// </summary>
		public bool IsTouching(Collider2D other) => Physics2D.Touching(this, other);

		/// <summary>The outline in world space; closed unless it is an edge.</summary>
		internal virtual Vector2[] Outline() => new Vector2[0];
		internal virtual bool Closed => true;
		internal Vector2 World(Vector2 local) => transform.TransformPoint(local + offset);
		internal bool Usable => enabled && gameObject.activeInHierarchy;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2[] Outline()
		{
			float x = size.x / 2, y = size.y / 2;
			return new[] { World(new Vector2(-x, -y)), World(new Vector2(x, -y)), World(new Vector2(x, y)), World(new Vector2(-x, y)) };
		}
	}

	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

		internal override Vector2[] Outline() => points.Select(World).ToArray();
	}

	public class EdgeCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };

		internal override Vector2[] Outline() => points.Select(World).ToArray();
		internal override bool Closed => false;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal Vector2 Center => World(new Vector2(0, 0));
		internal float WorldRadius => radius * System.Math.Max(Mathf.Abs(transform.lossyScale.x), Mathf.Abs(transform.lossyScale.y));
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		internal Vector2 force;

		public Vector2 position
		{
			get => transform.position;
			set => transform.position = new Vector3(value.x, value.y, transform.position.z);
		}

		public float rotation
		{
			get => transform.rotation.zAngle;
			set => transform.rotation = Quaternion.AngleAxis(value, Vector3.forward);
		}

		/// <summary>
		/// No mass is kept, so a force changes velocity as it would on a Unity body of mass 1.
		/// Unity divides the force by the body's mass.
		/// </summary>
		public void AddForce(Vector2 f) => force += f;
	}

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject => collider.gameObject;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore = true)
		{
			if (ignore)
				ignored.Add((a, b));
			else
				ignored.Remove((a, b));
		}

		/// <summary>The collider whose shape holds the point; of several, the one nearest the viewer (lowest z).</summary>
		public static Collider2D OverlapPoint(Vector2 point) =>
			Colliders().Where(c => Holds(c, point)).OrderBy(c => c.transform.position.z).FirstOrDefault();

		internal static bool Touching(Collider2D a, Collider2D b)
		{
			if (a == b || !a.Usable || !b.Usable || ignored.Contains((a, b)) || ignored.Contains((b, a)))
				return false;
			if (a is CircleCollider2D ca)
				return b is CircleCollider2D cb ? Vector2.Distance(ca.Center, cb.Center) <= ca.WorldRadius + cb.WorldRadius : CircleTouches(ca, b);
			if (b is CircleCollider2D cb2)
				return CircleTouches(cb2, a);
			Vector2[] p = a.Outline(), q = b.Outline();
			foreach (var (p1, p2) in Segments(p, a.Closed))
				foreach (var (q1, q2) in Segments(q, b.Closed))
					if (Cross(p1, p2, q1, q2))
						return true;
			return a.Closed && q.Any(v => Inside(p, v)) || b.Closed && p.Any(v => Inside(q, v));
		}

		/// <summary>Moves each body by its velocity after gravity and forces, then sends contact messages.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody2D body in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null).ToArray())
			{
				body.velocity += (gravity * body.gravityScale + body.force) * dt;
				body.force = new Vector2(0, 0);
				body.position += body.velocity * dt;
			}
			// Triggers are left out, and no OnTriggerEnter2D, OnTriggerExit2D or OnCollisionStay2D
			// message is ever sent, unlike Unity. Only enter and exit reach scripts.
			Collider2D[] all = Colliders().Where(c => !c.isTrigger).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (all[i].gameObject != all[j].gameObject && (all[i].GetComponent<Rigidbody2D>() != null || all[j].GetComponent<Rigidbody2D>() != null) && Touching(all[i], all[j]))
						now.Add((all[i], all[j]));
			foreach (var (a, b) in now.Except(contacts))
				Tell("OnCollisionEnter2D", a, b);
			foreach (var (a, b) in contacts.Except(now))
				Tell("OnCollisionExit2D", a, b);
			contacts = now;
		}

		internal static void Reset()
		{
			gravity = new Vector2(0, -9.81f);
			ignored.Clear();
			contacts.Clear();
		}

		static void Tell(string message, Collider2D a, Collider2D b)
		{
			Engine.SendToAll(a.gameObject, message, new Collision2D { collider = b });
			Engine.SendToAll(b.gameObject, message, new Collision2D { collider = a });
		}

		static IEnumerable<Collider2D> Colliders() =>
			Engine.objects.ToArray().SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.Usable);

		static bool Holds(Collider2D c, Vector2 point) =>
			c is CircleCollider2D circle ? Vector2.Distance(circle.Center, point) <= circle.WorldRadius : c.Closed && Inside(c.Outline(), point);

		static bool CircleTouches(CircleCollider2D c, Collider2D other)
		{
			Vector2[] q = other.Outline();
			return Segments(q, other.Closed).Any(s => Distance(c.Center, s.Item1, s.Item2) <= c.WorldRadius) || other.Closed && Inside(q, c.Center);
		}

		static IEnumerable<(Vector2, Vector2)> Segments(Vector2[] p, bool closed)
		{
			for (int i = 0; i + 1 < p.Length; i++)
				yield return (p[i], p[i + 1]);
			if (closed && p.Length > 2)
				yield return (p[p.Length - 1], p[0]);
		}

		static float Side(Vector2 o, Vector2 a, Vector2 b) => (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);

		static bool Cross(Vector2 p1, Vector2 p2, Vector2 q1, Vector2 q2)
		{
			if (Side(q1, q2, p1) * Side(q1, q2, p2) < 0 && Side(p1, p2, q1) * Side(p1, p2, q2) < 0)
				return true;
			const float touch = 1e-5f;
			return Distance(p1, q1, q2) < touch || Distance(p2, q1, q2) < touch || Distance(q1, p1, p2) < touch || Distance(q2, p1, p2) < touch;
		}

		static float Distance(Vector2 p, Vector2 a, Vector2 b)
		{
			Vector2 ab = b - a;
			float len2 = ab.x * ab.x + ab.y * ab.y;
			float t = len2 == 0 ? 0 : System.Math.Clamp(((p.x - a.x) * ab.x + (p.y - a.y) * ab.y) / len2, 0, 1);
			return Vector2.Distance(p, a + ab * t);
		}

		static bool Inside(Vector2[] poly, Vector2 p)
		{
			bool inside = false;
			for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
				if ((poly[i].y > p.y) != (poly[j].y > p.y) && p.x < (poly[j].x - poly[i].x) * (p.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)
					inside = !inside;
			return inside;
		}
	}
}
