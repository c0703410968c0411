// Stand-in for the Unity engine (UnityEngine): the least physics a match needs (rigidbodies, box/sphere colliders, triggers, raycasts).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Acceleration = 5, VelocityChange = 2 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool freezeRotation;
		internal Vector3 pendingVelocity;
		internal Vector3 pendingAcceleration;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.VelocityChange)
				pendingVelocity += force;
			else
				pendingAcceleration += force;
		}
	}

	internal struct Bounds
	{
		public Vector3 min;
		public Vector3 max;
	}

	public class Collider : Component
	{
		internal bool enabledValue = true;
		public bool isTrigger;

		public bool enabled
		{
			get { return enabledValue; }
			set { enabledValue = value; }
		}

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentTransform)
				{
					Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
					if (r != null)
						return r;
				}
				return null;
			}
		}

		internal Bounds bounds
		{
			get
			{
				Vector3 c = WorldCenter;
				Vector3 h = HalfExtents;
				return new Bounds { min = c - h, max = c + h };
			}
		}

		internal virtual bool Solid { get { return false; } }
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 HalfExtents { get { return Vector3.zero; } }
		internal virtual float Radius { get { return -1f; } }

		internal Vector3 WorldCenter { get { return transform.position + Vector3.Scale(transform.lossyScale, LocalCenter); } }

		internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override bool Solid { get { return true; } }
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 HalfExtents { get { return Abs(Vector3.Scale(size, transform.lossyScale)) * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override bool Solid { get { return true; } }

		internal override float Radius
		{
			get
			{
				Vector3 s = Abs(transform.lossyScale);
				return radius * Mathf.Max(s.x, Mathf.Max(s.y, s.z));
			}
		}

		internal override Vector3 HalfExtents { get { float r = Radius; return new Vector3(r, r, r); } }
	}

	public class CharacterController : Collider
	{
	}

	public class Collision
	{
		internal Collider other;

		public Transform transform { get { Rigidbody r = other.attachedRigidbody; return r != null ? r.transform : other.transform; } }
	}

	public struct RaycastHit
	{
		internal Collider hitCollider;

		public Collider collider { get { return hitCollider; } }
	}

	public static class Physics
	{
		const float Bounciness = 0.5f;
		const float BounceFriction = 0.8f;
		const float RollingFriction = 0.995f;

		static Vector3 gravityValue = new Vector3(0f, -9.81f, 0f);
		static Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();
		static Dictionary<Collider, Bounds> lastBounds = new Dictionary<Collider, Bounds>();
		static Dictionary<Collider, int> ids = new Dictionary<Collider, int>();

		public static Vector3 gravity
		{
			get { return gravityValue; }
			set { gravityValue = value; }
		}

		internal static void Clear()
		{
			touching.Clear();
			lastBounds.Clear();
			ids.Clear();
		}

		static int Id(Collider c)
		{
			int id;
			if (!ids.TryGetValue(c, out id))
				ids[c] = id = ids.Count;
			return id;
		}

		static List<Collider> ActiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in EngineLoop.objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && !c.destroyed && ((Collider)c).enabledValue && ((Collider)c).Solid)
							list.Add((Collider)c);
			return list;
		}

		internal static void Step(float dt)
		{
			foreach (GameObject go in EngineLoop.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy)
					continue;
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null)
					continue;
				if (rb.isKinematic)
				{
					// a kinematic body is moved only by its transform and keeps no velocity of its own
					rb.velocity = rb.pendingVelocity = rb.pendingAcceleration = Vector3.zero;
					continue;
				}
				rb.velocity += rb.pendingVelocity + rb.pendingAcceleration * dt;
				rb.pendingVelocity = rb.pendingAcceleration = Vector3.zero;
				rb.velocity += gravityValue * dt;
				go.transform.position += rb.velocity * dt;
			}

			List<Collider> cols = ActiveColliders();
			Rigidbody[] bodies = new Rigidbody[cols.Count];
			bool[] moving = new bool[cols.Count];
			Bounds[] box = new Bounds[cols.Count];
			List<int> movers = new List<int>();
			Dictionary<Collider, Bounds> seen = new Dictionary<Collider, Bounds>();
			Dictionary<Collider, int> index = new Dictionary<Collider, int>();
			for (int i = 0; i < cols.Count; i++)
			{
				index[cols[i]] = i;
				bodies[i] = cols[i].attachedRigidbody;
				Bounds b = box[i] = cols[i].bounds, old;
				moving[i] = bodies[i] != null || (lastBounds.TryGetValue(cols[i], out old) && (old.min != b.min || old.max != b.max));
				if (moving[i])
					movers.Add(i);
				seen[cols[i]] = b;
			}
			lastBounds = seen;
			// two colliders that both stand still keep touching (or not) as they were; only pairs with a mover are checked
			Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]>();
			foreach (KeyValuePair<long, Collider[]> p in touching)
			{
				int ia, ib;
				if (index.TryGetValue(p.Value[0], out ia) && index.TryGetValue(p.Value[1], out ib) && !moving[ia] && !moving[ib])
					now[p.Key] = p.Value;
			}
			foreach (int m in movers)
			{
				for (int other = 0; other < cols.Count; other++)
				{
					if (other == m || (moving[other] && other < m))
						continue;
					int i = m < other ? m : other, j = m < other ? other : m;
					Collider a = cols[i], b = cols[j];
					if (bodies[i] != null && bodies[i] == bodies[j])
						continue;
					long key = Key(a, b);
					bool was = touching.ContainsKey(key);
					if (a.destroyed || b.destroyed || !a.enabledValue || !b.enabledValue)
						continue;
					Vector3 normal;
					float depth;
					if (!Touch(box[i], box[j]) || !Overlap(a, b, out normal, out depth))
					{
						if (was && (a.isTrigger || b.isTrigger))
						{
							Tell(a, b, "OnTriggerExit", b, bodies[i]);
							Tell(b, a, "OnTriggerExit", a, bodies[j]);
						}
						continue;
					}
					now[key] = new Collider[] { a, b };
					if (a.isTrigger || b.isTrigger)
					{
						if (!was)
						{
							Tell(a, b, "OnTriggerEnter", b, bodies[i]);
							Tell(b, a, "OnTriggerEnter", a, bodies[j]);
						}
						continue;
					}
					bool da = bodies[i] != null && !bodies[i].isKinematic, db = bodies[j] != null && !bodies[j].isKinematic;
					if (da && db)
					{
						Resolve(bodies[i], normal, depth * 0.5f, was);
						Resolve(bodies[j], -normal, depth * 0.5f, was);
					}
					else if (da)
						Resolve(bodies[i], normal, depth, was);
					else if (db)
						Resolve(bodies[j], -normal, depth, was);
					if (!was)
					{
						Tell(a, b, "OnCollisionEnter", new Collision { other = b }, bodies[i]);
						Tell(b, a, "OnCollisionEnter", new Collision { other = a }, bodies[j]);
					}
				}
			}
			touching = now;
		}

		// whether two bounding boxes meet (a quick test before the exact one)
		static bool Touch(Bounds a, Bounds b)
		{
			return a.max.x >= b.min.x && a.min.x <= b.max.x && a.max.y >= b.min.y && a.min.y <= b.max.y && a.max.z >= b.min.z && a.min.z <= b.max.z;
		}

		static long Key(Collider a, Collider b)
		{
			long x = Id(a), y = Id(b);
			return x < y ? (x << 32) | y : (y << 32) | x;
		}

		// Pushes the body out along the normal (pointing from the other collider to it), bounces and slows it.
		static void Resolve(Rigidbody rb, Vector3 normal, float depth, bool resting)
		{
			rb.transform.position += normal * depth;
			float vn = Vector3.Dot(rb.velocity, normal);
			if (vn >= 0f)
				return;
			Vector3 tangent = rb.velocity - normal * vn;
			bool bounce = !resting && -vn > 0.5f;
			rb.velocity = tangent * (bounce ? BounceFriction : RollingFriction) - normal * (bounce ? vn * Bounciness : 0f);
		}

		static void Tell(Collider self, Collider other, string message, object arg, Rigidbody body)
		{
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					((MonoBehaviour)c).Send(message, arg);
			if (body != null && body.gameObject != self.gameObject)
				foreach (Component c in body.gameObject.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed)
						((MonoBehaviour)c).Send(message, arg);
		}

		// normal points from b towards a; depth is how far a must move along it to separate.
		static bool Overlap(Collider a, Collider b, out Vector3 normal, out float depth)
		{
			normal = Vector3.up;
			depth = 0f;
			float ra = a.Radius, rb = b.Radius;
			if (ra >= 0f && rb >= 0f)
			{
				Vector3 d = a.WorldCenter - b.WorldCenter;
				float m = d.magnitude;
				if (m >= ra + rb)
					return false;
				normal = m > 1e-6f ? d / m : Vector3.up;
				depth = ra + rb - m;
				return true;
			}
			if (ra >= 0f || rb >= 0f)
			{
				bool aSphere = ra >= 0f;
				Collider s = aSphere ? a : b, box = aSphere ? b : a;
				float r = aSphere ? ra : rb;
				Bounds bb = box.bounds;
				Vector3 c = s.WorldCenter;
				Vector3 p = new Vector3(Mathf.Clamp(c.x, bb.min.x, bb.max.x), Mathf.Clamp(c.y, bb.min.y, bb.max.y), Mathf.Clamp(c.z, bb.min.z, bb.max.z));
				Vector3 d = c - p;
				float m = d.magnitude;
				if (m >= r)
					return false;
				if (m > 1e-6f)
				{
					normal = d / m;
					depth = r - m;
				}
				else
				{
					Bounds sb = s.bounds;
					BoxAxis(sb, bb, out normal, out depth);
				}
				if (!aSphere)
					normal = -normal;
				return true;
			}
			Bounds ba = a.bounds, bbx = b.bounds;
			if (ba.max.x <= bbx.min.x || ba.min.x >= bbx.max.x || ba.max.y <= bbx.min.y || ba.min.y >= bbx.max.y || ba.max.z <= bbx.min.z || ba.min.z >= bbx.max.z)
				return false;
			BoxAxis(ba, bbx, out normal, out depth);
			return true;
		}

		// The axis of least penetration between two boxes, pointing from b to a.
		static void BoxAxis(Bounds a, Bounds b, out Vector3 normal, out float depth)
		{
			float[] push = { b.max.x - a.min.x, a.max.x - b.min.x, b.max.y - a.min.y, a.max.y - b.min.y, b.max.z - a.min.z, a.max.z - b.min.z };
			Vector3[] dirs = { Vector3.right, -Vector3.right, Vector3.up, -Vector3.up, Vector3.forward, -Vector3.forward };
			int best = 0;
			for (int k = 1; k < 6; k++)
				if (push[k] < push[best])
					best = k;
			normal = dirs[best];
			depth = push[best];
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 origin = ray.origin;
			Vector3 dir = ray.direction.normalized;
			float best = Mathf.Infinity;
			foreach (Collider c in ActiveColliders())
			{
				float t;
				if (!RayHit(c, origin, dir, out t) || t > best)
					continue;
				best = t;
				hitInfo = new RaycastHit { hitCollider = c };
			}
			return hitInfo.hitCollider != null;
		}

		static bool RayHit(Collider c, Vector3 o, Vector3 d, out float t)
		{
			t = 0f;
			float r = c.Radius;
			if (r >= 0f)
			{
				Vector3 oc = o - c.WorldCenter;
				float b = Vector3.Dot(oc, d), q = Vector3.Dot(oc, oc) - r * r;
				float disc = b * b - q;
				if (disc < 0f)
					return false;
				float s = Mathf.Sqrt(disc);
				t = -b - s;
				if (t < 0f)
					t = -b + s;
				return t >= 0f;
			}
			Bounds bb = c.bounds;
			float tmin = 0f, tmax = float.MaxValue;
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, mn = { bb.min.x, bb.min.y, bb.min.z }, mx = { bb.max.x, bb.max.y, bb.max.z };
			for (int k = 0; k < 3; k++)
			{
				if (Mathf.Abs(dd[k]) < 1e-9f)
				{
					if (oo[k] < mn[k] || oo[k] > mx[k])
						return false;
					continue;
				}
				float t1 = (mn[k] - oo[k]) / dd[k], t2 = (mx[k] - oo[k]) / dd[k];
				if (t1 > t2)
				{
					float tmp = t1;
					t1 = t2;
					t2 = tmp;
				}
				tmin = Mathf.Max(tmin, t1);
				tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax)
					return false;
			}
			t = tmin;
			return true;
		}
	}
}
