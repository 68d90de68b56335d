// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Colliders: bounds in world space, overlap tests for triggers and OverlapSphere, ray tests.

namespace UnityEngine {

	public class Collider : Component {
		[SerializeField] bool m_Enabled = true;

		public bool enabled {
			get {return m_Enabled;}
			set {m_Enabled = value;}
		}

		/// <summary>The world-space box around the collider.</summary>
		public virtual Bounds bounds {
			get {return new Bounds(transform.position, Vector3.zero);}
		}

		internal virtual bool Overlaps(Collider other, Bounds mine, Bounds theirs) {
			SphereCollider sphere = other as SphereCollider;
			if (sphere != null) {
				return sphere.OverlapsBox(mine);
			}
			return mine.Intersects(theirs);
		}

		internal bool hasTriggerReceiver {
			get {
				foreach (Component c in gameObject.components) {
					if (c is MonoBehaviour && Engine.FindMethod(c.GetType(), "OnTriggerEnter") != null) {
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// The ray is tested against the world-space axis-aligned bounds, so a sphere or rotated
		/// box is hit as its enclosing box, and hitInfo stays empty; Unity tests the collider's
		/// actual shape and fills in the hit.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			float d;
			hitInfo = new RaycastHit();
			return enabled && bounds.IntersectRay(ray, out d) && d <= distance;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds {
			get {
				Vector3 s = Vector3.Scale(transform.lossyScale, size) * 0.5f;
				Quaternion r = transform.rotation;
				Vector3 extents = Abs(r * new Vector3(s.x, 0, 0)) + Abs(r * new Vector3(0, s.y, 0)) + Abs(r * new Vector3(0, 0, s.z));
				return new Bounds(transform.TransformPoint(center), extents * 2);
			}
		}

		static Vector3 Abs(Vector3 v) {
			return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z));
		}
	}

	public class SphereCollider : Collider {
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal Vector3 worldCenter {
			get {return transform.TransformPoint(center);}
		}

		internal float worldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}

		public override Bounds bounds {
			get {return new Bounds(worldCenter, Vector3.one * worldRadius * 2);}
		}

		internal override bool Overlaps(Collider other, Bounds mine, Bounds theirs) {
			SphereCollider sphere = other as SphereCollider;
			if (sphere != null) {
				float r = worldRadius + sphere.worldRadius;
				return (worldCenter - sphere.worldCenter).sqrMagnitude <= r * r;
			}
			return OverlapsBox(theirs);
		}

		internal bool OverlapsBox(Bounds box) {
			return OverlapsSphere(box, worldCenter, worldRadius);
		}

		internal static bool OverlapsSphere(Bounds box, Vector3 center, float radius) {
			Vector3 min = box.min, max = box.max;
			Vector3 closest = new Vector3(Mathf.Clamp(center.x, min.x, max.x), Mathf.Clamp(center.y, min.y, max.y), Mathf.Clamp(center.z, min.z, max.z));
			return (closest - center).sqrMagnitude <= radius * radius;
		}
	}

	/// <summary>
	/// It has no fields here, unlike Unity's RaycastHit, which carries the hit point, normal,
	/// distance and collider.
	/// </summary>
	public struct RaycastHit {
	}
}
