// Stand-in for the engine's colliders and ray casts: a plain replacement so the game's scripts run; not the engine.
// Boxes are axis-aligned at transform.position + center with size in world units; rotation and scale are ignored.
using System;

namespace UnityEngine {

	public class Collider : Component {
		public bool isTrigger;
		internal virtual Vector3 min { get { return transform.position; } }
		internal virtual Vector3 max { get { return transform.position; } }

		internal bool Overlaps(Collider o) {
			Vector3 a = min, b = max, c = o.min, d = o.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 min { get { return transform.position + center - size / 2; } }
		internal override Vector3 max { get { return transform.position + center + size / 2; } }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics {
		// The nearest collider of an active object along the ray; one whose box holds the origin is not hit.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (var c in Host.Colliders()) {
				float near = 0, far = float.MaxValue;
				bool inside = true;
				Vector3 lo = c.min, hi = c.max;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin[i], d = ray.direction[i], l = lo[i], h = hi[i];
					inside &= l < o && o < h;
					if (Math.Abs(d) < 1e-9f) { if (o < l || o > h) far = -1; continue; }
					float t1 = (l - o) / d, t2 = (h - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && !inside && near < best) {
					best = near;
					hit = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
				}
			}
			return hit.collider != null;
		}
	}
}
