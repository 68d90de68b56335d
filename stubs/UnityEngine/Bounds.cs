// Engine stand-in: Bounds (not the engine; plain own code written for this project's scripts).
using System;

namespace UnityEngine {
	/// <summary>Axis-aligned box given by its center and extents (half its size).</summary>
	public struct Bounds {
		Vector3 m_Center;
		Vector3 m_Extents;

		public Bounds(Vector3 center, Vector3 size) {
			m_Center = center;
			m_Extents = size * 0.5f;
		}

		public Vector3 center {
			get { return m_Center; }
		}

		public Vector3 min {
			get { return m_Center - m_Extents; }
		}

		public Vector3 max {
			get { return m_Center + m_Extents; }
		}

		/// <summary>True when the two boxes overlap or touch.</summary>
		public bool Intersects(Bounds bounds) {
			Vector3 lo = min, hi = max, olo = bounds.min, ohi = bounds.max;
			return lo.x <= ohi.x && hi.x >= olo.x && lo.y <= ohi.y && hi.y >= olo.y && lo.z <= ohi.z && hi.z >= olo.z;
		}

		/// <summary>True when the ray meets the box; distance is where it enters it (negative when the origin is inside).</summary>
		public bool IntersectRay(Ray ray, out float distance) {
			Vector3 lo = min, hi = max, o = ray.origin, d = ray.direction;
			float tMin = float.NegativeInfinity;
			float tMax = float.PositiveInfinity;
			distance = 0f;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-8f) {
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i];
				float t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) {
					float t = t1;
					t1 = t2;
					t2 = t;
				}
				if (t1 > tMin) tMin = t1;
				if (t2 < tMax) tMax = t2;
				if (tMin > tMax) return false;
			}
			if (tMax < 0f) return false;
			distance = tMin;
			return true;
		}
	}
}
