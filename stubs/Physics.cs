// Stand-in for the Unity 4 engine's physics (UnityEngine: Physics, Rigidbody, Collider, BoxCollider, Ray,
// RaycastHit, Collision): a plain stand-in, not the engine. Boxes are axis-aligned in world space; a
// rigidbody that meets a static collider stops at its surface.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 Center { get { return transform.TransformPoint(center); } }
		internal Vector3 HalfSize
		{
			get { Vector3 s = Vector3.Scale(transform.lossyScale, size) / 2f; return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); }
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		internal static IEnumerable<BoxCollider> Colliders()
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).ToList();
		}

		/// <summary>The nearest active collider along the ray.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (BoxCollider b in Colliders())
			{
				Vector3 c = b.Center, h = b.HalfSize;
				// tMin starts at 0, so an origin inside a box hits it at distance 0, unlike Unity,
				// which does not hit a collider the ray starts in.
				float tMin = 0f, tMax = float.MaxValue;
				bool hit = true;
				for (int i = 0; i < 3 && hit; i++)
				{
					if (Mathf.Abs(direction[i]) < 1e-6f)
					{
						hit = origin[i] >= c[i] - h[i] && origin[i] <= c[i] + h[i];
						continue;
					}
					float t1 = (c[i] - h[i] - origin[i]) / direction[i], t2 = (c[i] + h[i] - origin[i]) / direction[i];
					tMin = Mathf.Max(tMin, Mathf.Min(t1, t2));
					tMax = Mathf.Min(tMax, Mathf.Max(t1, t2));
					hit = tMin <= tMax;
				}
				if (hit && tMin < nearest)
				{
					nearest = tMin;
					// Distance counts lengths of direction, so it is in world units only for a
					// unit direction, unlike Unity.
					hitInfo = new RaycastHit { transform = b.transform, collider = b, distance = tMin, point = origin + direction * tMin };
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity, angularVelocity, centerOfMass;
		/// <summary>Zero until set: the body then turns as a unit cube of its mass.</summary>
		public Vector3 inertiaTensor;
		public Quaternion inertiaTensorRotation = Quaternion.identity;
		Vector3 force, torque;
		HashSet<BoxCollider> contacts = new HashSet<BoxCollider>();

		public void AddForce(Vector3 f) { force += f; }
		public void AddForceAtPosition(Vector3 f, Vector3 position)
		{
			force += f;
			torque += Vector3.Cross(position - transform.TransformPoint(centerOfMass), f);
		}
		public void AddRelativeTorque(Vector3 t) { torque += transform.TransformDirection(t); }

		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity += force / mass * dt;
				if (useGravity) velocity += Physics.gravity * dt;
				Vector3 local = transform.InverseTransformDirection(torque);
				Vector3 inertia = inertiaTensor == Vector3.zero ? Vector3.one * mass : inertiaTensor;
				angularVelocity += transform.TransformDirection(new Vector3(local.x / inertia.x, local.y / inertia.y, local.z / inertia.z)) * dt;
				transform.position += velocity * dt;
				if (angularVelocity.magnitude > 1e-6f)
				{
					transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
				}
			}
			force = torque = Vector3.zero;
			// This runs for kinematic bodies too, so they are pushed out of static boxes and get
			// collision messages, unlike Unity.
			Collide();
		}

		/// <summary>Stops at static colliders and sends OnCollisionEnter, Stay and Exit to both sides.</summary>
		void Collide()
		{
			HashSet<BoxCollider> now = new HashSet<BoxCollider>();
			foreach (BoxCollider mine in GetComponents<BoxCollider>())
			{
				foreach (BoxCollider other in Physics.Colliders())
				{
					// Colliders under any Rigidbody are skipped, so two bodies pass through each
					// other, unlike Unity, which collides them.
					if (other.gameObject == gameObject || IsMoving(other.transform)) continue;
					Vector3 a = mine.Center, b = other.Center, ha = mine.HalfSize, hb = other.HalfSize;
					Vector3 depth = new Vector3(ha.x + hb.x - Mathf.Abs(a.x - b.x), ha.y + hb.y - Mathf.Abs(a.y - b.y), ha.z + hb.z - Mathf.Abs(a.z - b.z));
					if (depth.x < -0.01f || depth.y < -0.01f || depth.z < -0.01f) continue;
					now.Add(other);
					if (depth.x <= 0f || depth.y <= 0f || depth.z <= 0f) continue;
					int axis = depth.x < depth.y ? (depth.x < depth.z ? 0 : 2) : (depth.y < depth.z ? 1 : 2);
					float side = a[axis] >= b[axis] ? 1f : -1f;
					Vector3 push = Vector3.zero;
					push[axis] = depth[axis] * side;
					transform.position += push;
					if (velocity[axis] * side < 0f)
					{
						Vector3 v = velocity;
						v[axis] = 0f;
						velocity = v;
					}
				}
			}
			foreach (BoxCollider c in now) Report(c, contacts.Contains(c) ? "OnCollisionStay" : "OnCollisionEnter");
			foreach (BoxCollider c in contacts.Where(c => !now.Contains(c) && !c.destroyed).ToList()) Report(c, "OnCollisionExit");
			contacts = now;
		}

		void Report(BoxCollider other, string message)
		{
			Engine.Send(gameObject, message, new Collision { gameObject = other.gameObject, collider = other }, true);
			Engine.Send(other.gameObject, message, new Collision { gameObject = gameObject, collider = GetComponent<BoxCollider>() }, true);
		}

		static bool IsMoving(Transform t)
		{
			for (; t != null; t = t.parent)
			{
				if (t.GetComponent<Rigidbody>() != null) return true;
			}
			return false;
		}
	}
}
