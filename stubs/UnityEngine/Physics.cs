// Stand-in for the engine's physics (UnityEngine): colliders as axis-aligned bounds, rigidbodies that move by velocity and gravity,
// trigger and collision messages on overlap, raycasts, and a CharacterController that stops on solid colliders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Host;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum ForceMode2D { Force, Impulse }
	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material, sharedMaterial;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(LocalSize, transform.lossyScale);
				return new Bounds(transform.TransformPoint(LocalCenter), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			float d;
			hit = new RaycastHit();
			if (!bounds.IntersectRay(ray, out d) || d > maxDistance) return false;
			// The hit is tested against the axis-aligned bounds, so any collider shape counts as
			// its box. The normal is always the reversed ray direction, whereas Unity returns the
			// surface normal of the face that was hit.
			hit = new RaycastHit { collider = this, distance = d, point = ray.GetPoint(d), normal = -ray.direction };
			return true;
		}
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy && !gameObject.isAsset; } }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Vector3 LocalSize { get { return size; } }
		internal override Vector3 LocalCenter { get { return center; } }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		/// <summary>
		/// Unlike Unity, which tests a true sphere, this stub treats the sphere as the cube that
		/// encloses it, both in collisions and in queries.
		/// </summary>
		internal override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
		internal override Vector3 LocalCenter { get { return center; } }
	}
	public class PhysicMaterial : Object { }

	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2f, slopeLimit = 45f, stepOffset = 0.3f;
		public Vector3 center;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }
		internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, height, radius * 2f); } }
		internal override Vector3 LocalCenter { get { return center; } }

		// Moves axis by axis and stops at the first solid collider in the way.
		public CollisionFlags Move(Vector3 motion)
		{
			// slopeLimit and stepOffset play no part here, so the controller is blocked by steps
			// and slopes that Unity's CharacterController would climb.
			Vector3 tmpStart = transform.position;
			CollisionFlags tmpFlags = CollisionFlags.None;
			for (int axis = 0; axis < 3; axis++)
			{
				if (motion[axis] == 0) continue;
				Vector3 p = transform.position;
				p[axis] += motion[axis];
				transform.position = p;
				foreach (Collider c in Physics.Solids(this))
				{
					Bounds a = bounds, b = c.bounds;
					if (!a.Intersects(b) || Touches(a, b, axis)) continue;
					p = transform.position;
					p[axis] += motion[axis] > 0 ? b.min[axis] - a.max[axis] : b.max[axis] - a.min[axis];
					transform.position = p;
					tmpFlags |= axis != 1 ? CollisionFlags.Sides : motion[axis] < 0 ? CollisionFlags.Below : CollisionFlags.Above;
				}
			}
			isGrounded = (tmpFlags & CollisionFlags.Below) != 0;
			collisionFlags = tmpFlags;
			velocity = Time.deltaTime > 0 ? (transform.position - tmpStart) / Time.deltaTime : Vector3.zero;
			return tmpFlags;
		}
		// A collider that only touches on another axis (standing on the ground while moving sideways) does not block.
		static bool Touches(Bounds a, Bounds b, int axis)
		{
			for (int i = 0; i < 3; i++)
			{
				if (i != axis && Mathf.Min(a.max[i], b.max[i]) - Mathf.Max(a.min[i], b.min[i]) < 0.001f) return true;
			}
			return false;
		}
		/// <summary>
		/// Unlike Unity, which ignores the y part of speed, this stub keeps it. Gravity is added as
		/// one frame's worth on every call, so a fall does not speed up as it does in Unity.
		/// </summary>
		public bool SimpleMove(Vector3 speed) { Move((speed + Physics.gravity) * Time.deltaTime); return isGrounded; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true, freezeRotation;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (isKinematic) return;
			float dt = Time.fixedDeltaTime;
			// The velocity changes at once, whereas Unity gathers forces and applies them at the
			// next physics step.
			velocity += mode == ForceMode.Force ? f * dt / mass : mode == ForceMode.Acceleration ? f * dt : mode == ForceMode.Impulse ? f / mass : f;
		}
		public void Sleep() { velocity = Vector3.zero; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public const int AllLayers = -1;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();
		// The project's layer collision matrix: pairs of layers that never touch (set by the scenes, cleared with the world).
		internal static readonly HashSet<int> ignoredLayerPairs = new HashSet<int>();
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			int tmpPair = Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2);
			if (ignore) ignoredLayerPairs.Add(tmpPair); else ignoredLayerPairs.Remove(tmpPair);
		}

		internal static void Reset() { contacts.Clear(); }

		internal static List<Collider> Colliders() { return Engine.Objects().SelectMany(g => g.GetComponents<Collider>()).Where(c => c.Live).ToList(); }
		internal static IEnumerable<Collider> Solids(Collider self) { return Colliders().Where(c => c != self && !c.isTrigger && !(c is CharacterController) && !c.transform.IsChildOf(self.transform)); }

		static bool InMask(Collider c, int mask) { return ((1 << c.gameObject.layer) & mask) != 0; }

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hit = new RaycastHit();
			bool tmpFound = false;
			foreach (Collider c in Colliders())
			{
				RaycastHit h;
				if (InMask(c, layerMask) && c.Raycast(ray, out h, maxDistance) && (!tmpFound || h.distance < hit.distance)) { hit = h; tmpFound = true; }
			}
			return tmpFound;
		}
		public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { RaycastHit h; return Raycast(ray, out h, maxDistance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit h;
			return Raycast(new Ray(origin, direction), out h, maxDistance, layerMask);
		}
		public static Collider[] OverlapSphere(Vector3 p, float radius, int layerMask = AllLayers)
		{
			// Colliders are tested by the point of their bounds closest to p, not by their real
			// shape as in Unity.
			return Colliders().Where(c => InMask(c, layerMask) && (c.bounds.ClosestPoint(p) - p).sqrMagnitude <= radius * radius).ToArray();
		}

		// Moves the rigidbodies, then sends OnTriggerEnter/Exit and OnCollisionEnter/Exit for overlaps that began or ended, and
		// OnTriggerStay/OnCollisionStay for every overlap that lasts.
		internal static void Simulate(float dt)
		{
			foreach (Rigidbody rb in Engine.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToList())
			{
				if (rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				if (rb.drag > 0) rb.velocity *= Mathf.Clamp01(1f - rb.drag * dt);
				rb.transform.position += rb.velocity * dt;
			}
			List<Collider> tmpColliders = Colliders();
			HashSet<Tuple<Collider, Collider>> tmpNow = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < tmpColliders.Count; i++)
			{
				for (int j = i + 1; j < tmpColliders.Count; j++)
				{
					Collider a = tmpColliders[i], b = tmpColliders[j];
					Rigidbody ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
					if ((ra == null && rbb == null) || ra == rbb) continue;
					if (ignoredLayerPairs.Contains(Math.Min(a.gameObject.layer, b.gameObject.layer) * 32 + Math.Max(a.gameObject.layer, b.gameObject.layer))) continue;
					bool tmpTrigger = a.isTrigger || b.isTrigger;
					if (!tmpTrigger && (ra == null || ra.isKinematic) && (rbb == null || rbb.isKinematic)) continue;
					if (!a.bounds.Intersects(b.bounds)) continue;
					if (!tmpTrigger) PushOut(a, b, ra, rbb);
					tmpNow.Add(Tuple.Create(a, b));
				}
			}
			foreach (Tuple<Collider, Collider> p in tmpNow) if (!contacts.Contains(p)) Notify(p, "Enter");
			foreach (Tuple<Collider, Collider> p in tmpNow) if (p.Item1 && p.Item2) Notify(p, "Stay");
			foreach (Tuple<Collider, Collider> p in contacts) if (!tmpNow.Contains(p) && p.Item1 && p.Item2) Notify(p, "Exit");
			contacts = tmpNow;
		}

		static void PushOut(Collider a, Collider b, Rigidbody ra, Rigidbody rb)
		{
			Collider tmpMoving = ra != null && !ra.isKinematic ? a : b, tmpOther = tmpMoving == a ? b : a;
			Rigidbody tmpBody = tmpMoving.attachedRigidbody;
			Vector3 tmpShift = LeastShift(tmpMoving.bounds, tmpOther.bounds, 3);
			tmpBody.transform.position += tmpShift;
			for (int i = 0; i < 3; i++) if (tmpBody.velocity[i] * tmpShift[i] < 0) tmpBody.velocity[i] = 0;
		}

		// The shortest shift along one of the first getAxes axes that takes bounds m out of o; zero where they don't overlap
		// (an earlier push may have parted them already).
		internal static Vector3 LeastShift(Bounds m, Bounds o, int getAxes)
		{
			Vector3 tmpShift = Vector3.zero;
			float tmpBest = float.MaxValue;
			for (int i = 0; i < getAxes; i++)
			{
				float up = o.max[i] - m.min[i], down = m.max[i] - o.min[i];
				if (up <= 0 || down <= 0) return Vector3.zero;
				float s = up < down ? up : -down;
				if (Math.Abs(s) < tmpBest) { tmpBest = Math.Abs(s); tmpShift = Vector3.zero; tmpShift[i] = s; }
			}
			return tmpShift;
		}

		static void Notify(Tuple<Collider, Collider> p, string phase)
		{
			Collider a = p.Item1, b = p.Item2;
			if (a.isTrigger || b.isTrigger)
			{
				Send(a, "OnTrigger" + phase, b);
				Send(b, "OnTrigger" + phase, a);
			}
			else
			{
				Vector3 va = a.attachedRigidbody != null ? a.attachedRigidbody.velocity : Vector3.zero, vb = b.attachedRigidbody != null ? b.attachedRigidbody.velocity : Vector3.zero;
				Send(a, "OnCollision" + phase, new Collision { collider = b, relativeVelocity = vb - va, contacts = new[] { Contact(a, b) } });
				Send(b, "OnCollision" + phase, new Collision { collider = a, relativeVelocity = va - vb, contacts = new[] { Contact(b, a) } });
			}
		}

		// The contact on the face where the bounds overlap least; its normal points from the other collider to this one.
		static ContactPoint Contact(Collider self, Collider other)
		{
			Bounds m = self.bounds, o = other.bounds;
			int tmpAxis = 0;
			float tmpBest = float.MaxValue, tmpSign = 1;
			for (int i = 0; i < 3; i++)
			{
				float up = o.max[i] - m.min[i], down = m.max[i] - o.min[i];
				if (Math.Min(up, down) < tmpBest) { tmpBest = Math.Min(up, down); tmpAxis = i; tmpSign = up < down ? 1 : -1; }
			}
			Vector3 n = Vector3.zero;
			n[tmpAxis] = tmpSign;
			return new ContactPoint { point = m.ClosestPoint(o.center), normal = n, thisCollider = self, otherCollider = other };
		}

		static void Send(Collider c, string message, object arg)
		{
			if (!c) return;
			c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody rb = c.attachedRigidbody;
			if (rb != null && rb.gameObject != c.gameObject) rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 LocalSize { get { return Vector2.one; } }
		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(LocalSize, transform.lossyScale);
				return new Bounds(transform.TransformPoint(offset), new Vector3(Math.Abs(s.x), Math.Abs(s.y), float.MaxValue));
			}
		}
		public bool OverlapPoint(Vector2 p) { Bounds b = bounds; return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y; }
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy && !gameObject.isAsset; } }
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 LocalSize { get { return size; } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1f, mass = 1f, angularVelocity;
		public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
		public void MovePosition(Vector2 p) { position = p; }
		public void AddForce(Vector2 f) { AddForce(f, ForceMode2D.Force); }
		public void AddForce(Vector2 f, ForceMode2D mode) { if (!isKinematic) velocity += mode == ForceMode2D.Force ? f * Time.fixedDeltaTime / mass : f / mass; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point, normal;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public static implicit operator bool(RaycastHit2D h) { return h.collider != null; }
	}

	public class Collision2D
	{
		public Collider2D collider;
		public Vector2 relativeVelocity;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();

		internal static void Reset() { contacts.Clear(); }

		static List<Collider2D> Colliders() { return Engine.Objects().SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.Live).ToList(); }
		static bool InMask(Collider2D c, int mask) { return ((1 << c.gameObject.layer) & mask) != 0; }

		public static Collider2D OverlapPoint(Vector2 p, int layerMask = DefaultRaycastLayers) { return Colliders().FirstOrDefault(c => InMask(c, layerMask) && c.OverlapPoint(p)); }
		public static Collider2D[] OverlapCircleAll(Vector2 p, float radius, int layerMask = DefaultRaycastLayers)
		{
			return Colliders().Where(c => InMask(c, layerMask) && ((Vector2)c.bounds.ClosestPoint(new Vector3(p.x, p.y, c.bounds.center.z)) - p).sqrMagnitude <= radius * radius).ToArray();
		}
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit2D tmpHit = new RaycastHit2D();
			Ray r = new Ray(new Vector3(origin.x, origin.y, 0), new Vector3(direction.x, direction.y, 0));
			foreach (Collider2D c in Colliders())
			{
				float d;
				Bounds b = c.bounds;
				b.center = new Vector3(b.center.x, b.center.y, 0);
				b.extents = new Vector3(b.extents.x, b.extents.y, 1);
				if (InMask(c, layerMask) && b.IntersectRay(r, out d) && d <= distance && (tmpHit.collider == null || d < tmpHit.distance))
				{
					// The normal is the reversed ray direction, not the surface normal that
					// Unity's Physics2D.Raycast returns.
					tmpHit = new RaycastHit2D { collider = c, distance = d, point = r.GetPoint(d), normal = -direction.normalized };
				}
			}
			return tmpHit;
		}

		internal static void Simulate(float dt)
		{
			foreach (Rigidbody2D rb in Engine.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody2D>()).ToList())
			{
				if (rb.isKinematic) continue;
				rb.velocity += gravity * rb.gravityScale * dt;
				rb.transform.position += (Vector3)(rb.velocity * dt);
			}
			List<Collider2D> tmpColliders = Colliders();
			HashSet<Tuple<Collider2D, Collider2D>> tmpNow = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < tmpColliders.Count; i++)
			{
				for (int j = i + 1; j < tmpColliders.Count; j++)
				{
					Collider2D a = tmpColliders[i], b = tmpColliders[j];
					if ((a.attachedRigidbody == null && b.attachedRigidbody == null) || a.attachedRigidbody == b.attachedRigidbody) continue;
					Bounds ba = a.bounds, bb = b.bounds;
					if (ba.min.x <= bb.max.x && ba.max.x >= bb.min.x && ba.min.y <= bb.max.y && ba.max.y >= bb.min.y) tmpNow.Add(Tuple.Create(a, b));
				}
			}
			// Solid pairs of two moving bodies first, so that a wall has the last word and no body is pushed into one.
			foreach (Tuple<Collider2D, Collider2D> p in tmpNow.Where(p => !p.Item1.isTrigger && !p.Item2.isTrigger).OrderBy(p => Moves(p.Item1) && Moves(p.Item2) ? 0 : 1).ToList()) PushOut(p.Item1, p.Item2);
			// Unlike Unity, this stub never sends OnTriggerStay2D or OnCollisionStay2D. Its
			// Collision2D leaves relativeVelocity at zero, and messages reach only the collider's
			// own object, not a parent that holds the Rigidbody2D.
			foreach (Tuple<Collider2D, Collider2D> p in tmpNow) if (!contacts.Contains(p)) Notify(p, "Enter");
			foreach (Tuple<Collider2D, Collider2D> p in contacts) if (!tmpNow.Contains(p) && p.Item1 && p.Item2) Notify(p, "Exit");
			contacts = tmpNow;
		}

		static bool Moves(Collider2D c) { return c.attachedRigidbody != null && !c.attachedRigidbody.isKinematic; }

		// As the 3D PushOut: the body that moves (of two, the faster) leaves the other collider along the axis of least overlap.
		static void PushOut(Collider2D a, Collider2D b)
		{
			if (!Moves(a) && !Moves(b)) return;
			Collider2D tmpMoving = Moves(a) && (!Moves(b) || a.attachedRigidbody.velocity.sqrMagnitude >= b.attachedRigidbody.velocity.sqrMagnitude) ? a : b, tmpOther = tmpMoving == a ? b : a;
			Rigidbody2D tmpBody = tmpMoving.attachedRigidbody;
			Vector3 tmpShift = Physics.LeastShift(tmpMoving.bounds, tmpOther.bounds, 2);
			tmpBody.transform.position += tmpShift;
			for (int i = 0; i < 2; i++) if (tmpBody.velocity[i] * tmpShift[i] < 0) tmpBody.velocity[i] = 0;
		}

		static void Notify(Tuple<Collider2D, Collider2D> p, string phase)
		{
			Collider2D a = p.Item1, b = p.Item2;
			if (a.isTrigger || b.isTrigger)
			{
				a.gameObject.SendMessage("OnTrigger" + phase + "2D", b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnTrigger" + phase + "2D", a, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				a.gameObject.SendMessage("OnCollision" + phase + "2D", new Collision2D { collider = b }, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnCollision" + phase + "2D", new Collision2D { collider = a }, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
