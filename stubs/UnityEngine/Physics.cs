// Stand-in for the Unity engine: rigidbodies that move by their velocity and gravity, colliders as
// boxes, and ray casts against them. Collisions are not solved; the host delivers trigger contacts
// through Engine.Trigger.
namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezePositionZ = 8 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force) { velocity += force * (Time.deltaTime / mass); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void MovePosition(Vector3 position) { transform.position = position; }

		internal void Step(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * dt;
			if (constraints == RigidbodyConstraints.FreezePositionZ) velocity.z = 0;
			transform.position += velocity * dt;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// Tests every enabled collider of an active object as a box, position ± scale / 2, and keeps
		// the nearest.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject go in Engine.objects)
			{
				Collider c = go.collider;
				if (c == null || !c.enabled || !go.activeInHierarchy) continue;
				Vector3 p = go.transform.position, s = go.transform.localScale;
				// near starts at 0, so a box holding the ray's origin is hit at the origin itself,
				// unlike Unity's Raycast, which does not detect a collider that the origin is
				// inside.
				float near = 0, far = float.MaxValue;
				if (!Slab(ray.origin.x, ray.direction.x, p.x, s.x, ref near, ref far)
					|| !Slab(ray.origin.y, ray.direction.y, p.y, s.y, ref near, ref far)
					|| !Slab(ray.origin.z, ray.direction.z, p.z, s.z, ref near, ref far)
					|| near >= best) continue;
				best = near;
				hitInfo.transform = go.transform;
				hitInfo.point = ray.origin + ray.direction * near;
			}
			return hitInfo.transform != null;
		}

		static bool Slab(float origin, float dir, float center, float size, ref float near, ref float far)
		{
			float lo = center - Mathf.Abs(size) / 2, hi = center + Mathf.Abs(size) / 2;
			if (dir == 0) return origin >= lo && origin <= hi;
			float t1 = (lo - origin) / dir, t2 = (hi - origin) / dir;
			if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
			if (t1 > near) near = t1;
			if (t2 < far) far = t2;
			return near <= far;
		}
	}
}
