// Stand-in for Unity's 3D physics, axis-aligned boxes only: colliders, rigidbodies moved by their velocity
// at the fixed step, push-out of solid contacts, trigger and collision messages, and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Fixed-step physics for axis-aligned boxes. Step moves each awake, non-kinematic body by
	/// gravity and velocity, pushes dynamic bodies out of solid overlaps, and compares this step's
	/// trigger and contact pairs with the last step's to send Enter, Stay and Exit messages. Unlike
	/// Unity, drag, angular velocity and the rotation constraints have no effect here, and a body
	/// sleeps only when Sleep is called.
	/// </summary>
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public struct Bounds
	{
		public Vector3 min, max;
		public Bounds(Vector3 center, Vector3 size) { min = center - size / 2; max = center + size / 2; }
		public Vector3 center { get { return (min + max) / 2; } }
		public Vector3 size { get { return max - min; } }
		public Vector3 extents { get { return size / 2; } }
		public bool Contains(Vector3 p) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z; }
		public bool Intersects(Bounds b) { return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool isTrigger;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		/// <summary>The rigidbody on this object or the nearest parent.</summary>
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
		}
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>The world box around the eight transformed corners (exact for turns of 90 degrees).</summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 c = center + Vector3.Scale(size / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
					Vector3 w = transform.TransformPoint(c);
					for (int k = 0; k < 3; k++) { min[k] = Math.Min(min[k], w[k]); max[k] = Math.Max(max[k], w[k]); }
				}
				return new Bounds { min = min, max = max };
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1, drag, angularDrag = 0.05f;
		public RigidbodyConstraints constraints;
		internal bool sleeping;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		/// <summary>
		/// Sets the position at once; Unity moves the body during the next physics step.
		/// </summary>
		public void MovePosition(Vector3 p) { transform.position = p; sleeping = false; }
		/// <summary>
		/// Changes the velocity at once, by one fixed step's worth; Unity applies the force during
		/// the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; sleeping = false; }
		public void Sleep() { sleeping = true; velocity = Vector3.zero; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = ~4;
		const float Touch = 0.001f;
		static readonly HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Collider, Collider), Vector3> contacts = new Dictionary<(Collider, Collider), Vector3>();
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

		internal static void Reset() { triggers.Clear(); contacts.Clear(); }

		/// <summary>Stands for the project's layer collision matrix.</summary>
		public static void IgnoreLayerCollision(int a, int b, bool ignore = true)
		{
			if (ignore) { ignoredLayers.Add((a, b)); ignoredLayers.Add((b, a)); }
			else { ignoredLayers.Remove((a, b)); ignoredLayers.Remove((b, a)); }
		}

		internal static void Forget(Component c)
		{
			if (!(c is Collider col)) return;
			triggers.RemoveWhere(p => p.Item1 == col || p.Item2 == col);
			foreach (var k in contacts.Keys.Where(p => p.Item1 == col || p.Item2 == col).ToList()) contacts.Remove(k);
		}

		static List<Collider> LiveColliders() { return Engine.Live<Collider>().Where(c => c.enabled).ToList(); }

		/// <summary>One fixed step: move the bodies, push solid contacts apart, raise the contact messages.</summary>
		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = Engine.Live<Rigidbody>();
			if (bodies.Count == 0 && triggers.Count == 0 && contacts.Count == 0) return;
			foreach (Rigidbody rb in bodies)
			{
				if (rb.isKinematic || rb.sleeping) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				rb.velocity = Constrain(rb.velocity, rb.constraints);
				rb.transform.position += rb.velocity * dt;
			}
			List<Collider> all = LiveColliders();
			Rigidbody[] rbs = all.Select(c => c.attachedRigidbody).ToArray();
			Bounds?[] box = new Bounds?[all.Count];
			Bounds B(int k) { return (box[k] ?? (box[k] = all[k].bounds)).Value; }
			var nowTriggers = new HashSet<(Collider, Collider)>();
			var nowContacts = new Dictionary<(Collider, Collider), Vector3>();
			// Only pairs with a body in them meet; each pair once, in the order of the list.
			for (int k = 0; k < all.Count; k++)
			{
				if (ReferenceEquals(rbs[k], null)) continue;
				for (int o = 0; o < all.Count; o++)
				{
					if (o == k || !ReferenceEquals(rbs[o], null) && (o < k || rbs[o] == rbs[k])) continue;
					int i = Math.Min(k, o), j = Math.Max(k, o);
					Collider a = all[i], b = all[j];
					if (ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						if (Overlap(B(i), B(j), 0)) nowTriggers.Add((a, b));
						continue;
					}
					// Solid contacts need a body that physics moves; kinematic and static ones pass through each other.
					bool aMoves = rbs[i] != null && !rbs[i].isKinematic;
					if (!aMoves && (rbs[j] == null || rbs[j].isKinematic) || !Overlap(B(i), B(j), Touch)) continue;
					// The body that moves is pushed out; the normal points from the other collider to the pushed one.
					int m = aMoves ? i : j;
					Vector3 n = PushOut(B(m), B(aMoves ? j : i), rbs[m]);
					box[m] = all[m].bounds;
					nowContacts[(a, b)] = aMoves ? n : -n;
				}
			}
			foreach (var p in nowTriggers) Raise(p, triggers.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in triggers.Where(p => !nowTriggers.Contains(p)).ToList()) Raise(p, "OnTriggerExit");
			triggers.Clear(); triggers.UnionWith(nowTriggers);
			foreach (var p in nowContacts) Raise(p.Key, p.Value, contacts.ContainsKey(p.Key) ? "OnCollisionStay" : "OnCollisionEnter");
			foreach (var p in contacts.Where(p => !nowContacts.ContainsKey(p.Key)).ToList()) Raise(p.Key, p.Value, "OnCollisionExit");
			contacts.Clear();
			foreach (var p in nowContacts) contacts[p.Key] = p.Value;
		}

		static Vector3 Constrain(Vector3 v, RigidbodyConstraints c)
		{
			if ((c & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((c & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((c & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			return v;
		}

		static bool Overlap(Bounds a, Bounds b, float slack)
		{
			return a.min.x < b.max.x + slack && a.max.x > b.min.x - slack && a.min.y < b.max.y + slack && a.max.y > b.min.y - slack
				&& a.min.z <= b.max.z && a.max.z >= b.min.z;
		}

		/// <summary>Moves the body along the shallower of x and y out of the other box and stops its velocity into it.</summary>
		static Vector3 PushOut(Bounds m, Bounds o, Rigidbody body)
		{
			// Only the x and y overlaps are compared, so a body is never pushed out along z; Unity
			// separates colliders along whichever direction is shortest.
			float left = m.max.x - o.min.x, right = o.max.x - m.min.x, down = m.max.y - o.min.y, up = o.max.y - m.min.y;
			float px = Math.Min(left, right), py = Math.Min(down, up);
			Vector3 n = px < py ? new Vector3(left < right ? -1 : 1, 0, 0) : new Vector3(0, down < up ? -1 : 1, 0);
			float depth = Math.Max(0, px < py ? px : py);
			if (body != null && !body.isKinematic && body.constraints != RigidbodyConstraints.FreezeAll)
			{
				body.transform.position += n * depth;
				float into = Vector3.Dot(body.velocity, n);
				if (into < 0) body.velocity -= n * into;
			}
			return n;
		}

		static void Raise((Collider a, Collider b) p, string message)
		{
			Engine.Send(p.a.gameObject, message, p.b);
			if (p.b.gameObject) Engine.Send(p.b.gameObject, message, p.a);
		}

		static void Raise((Collider a, Collider b) p, Vector3 normal, string message)
		{
			// Each collision gets a single contact point, halfway between the two box centers,
			// rather than the points where the shapes actually touch as in Unity.
			Vector3 point = (p.a.bounds.center + p.b.bounds.center) / 2;
			Engine.Send(p.a.gameObject, message, MakeCollision(p.a, p.b, normal, point));
			if (p.b.gameObject) Engine.Send(p.b.gameObject, message, MakeCollision(p.b, p.a, -normal, point));
		}

		static Collision MakeCollision(Collider self, Collider other, Vector3 normal, Vector3 point)
		{
			Rigidbody rs = self.attachedRigidbody, ro = other.attachedRigidbody;
			return new Collision
			{
				collider = other,
				contacts = new[] { new ContactPoint { point = point, normal = normal, thisCollider = self, otherCollider = other } },
				relativeVelocity = (ro ? ro.velocity : Vector3.zero) - (rs ? rs.velocity : Vector3.zero)
			};
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask); }
		public static bool Raycast(Ray ray, float distance) { return Raycast(ray.origin, ray.direction, out _, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction) { return Raycast(origin, direction, out _, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { return Raycast(origin, direction, out _, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers); }

		/// <summary>The nearest live collider that the ray enters within the distance; one it starts inside is not hit, as in Unity.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (Collider c in LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				int axis = 0;
				bool miss = false;
				for (int k = 0; k < 3 && !miss; k++)
				{
					if (Math.Abs(d[k]) < 1e-8f) { miss = origin[k] < b.min[k] || origin[k] > b.max[k]; continue; }
					float t1 = (b.min[k] - origin[k]) / d[k], t2 = (b.max[k] - origin[k]) / d[k];
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > tmin) { tmin = t1; axis = k; }
					tmax = Math.Min(tmax, t2);
					miss = tmin > tmax;
				}
				if (miss || tmin < 0 || tmin > best) continue;
				best = tmin;
				Vector3 n = Vector3.zero;
				n[axis] = d[axis] > 0 ? -1 : 1;
				hitInfo = new RaycastHit { collider = c, distance = tmin, point = origin + d * tmin, normal = n };
			}
			return hitInfo.collider != null;
		}
	}
}
