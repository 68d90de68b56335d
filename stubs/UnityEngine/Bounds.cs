// Engine stand-in: Bounds (not the engine; plain own code written for this project's scripts).
using System;
using System.Globalization;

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
			set { m_Center = value; }
		}

		public Vector3 size {
			get { return m_Extents * 2f; }
			set { m_Extents = value * 0.5f; }
		}

		public Vector3 extents {
			get { return m_Extents; }
			set { m_Extents = value; }
		}

		public Vector3 min {
			get { return m_Center - m_Extents; }
			set { SetMinMax(value, max); }
		}

		public Vector3 max {
			get { return m_Center + m_Extents; }
			set { SetMinMax(min, value); }
		}

		public void SetMinMax(Vector3 min, Vector3 max) {
			m_Extents = (max - min) * 0.5f;
			m_Center = min + m_Extents;
		}

		/// <summary>True when the point is inside or on the box.</summary>
		public bool Contains(Vector3 point) {
			Vector3 lo = min, hi = max;
			return point.x >= lo.x && point.x <= hi.x && point.y >= lo.y && point.y <= hi.y && point.z >= lo.z && point.z <= hi.z;
		}

		/// <summary>True when the two boxes overlap or touch.</summary>
		public bool Intersects(Bounds bounds) {
			Vector3 lo = min, hi = max, olo = bounds.min, ohi = bounds.max;
			return lo.x <= ohi.x && hi.x >= olo.x && lo.y <= ohi.y && hi.y >= olo.y && lo.z <= ohi.z && hi.z >= olo.z;
		}

		public bool IntersectRay(Ray ray) {
			float distance;
			return IntersectRay(ray, out distance);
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

		/// <summary>Grows the box to hold the point.</summary>
		public void Encapsulate(Vector3 point) {
			Vector3 lo = min, hi = max;
			SetMinMax(new Vector3(Math.Min(lo.x, point.x), Math.Min(lo.y, point.y), Math.Min(lo.z, point.z)),
				new Vector3(Math.Max(hi.x, point.x), Math.Max(hi.y, point.y), Math.Max(hi.z, point.z)));
		}

		/// <summary>Grows the box to hold the other box.</summary>
		public void Encapsulate(Bounds bounds) {
			Encapsulate(bounds.center - bounds.extents);
			Encapsulate(bounds.center + bounds.extents);
		}

		public static bool operator ==(Bounds lhs, Bounds rhs) { return lhs.center == rhs.center && lhs.extents == rhs.extents; }
		public static bool operator !=(Bounds lhs, Bounds rhs) { return !(lhs == rhs); }

		public override bool Equals(object other) {
			if (!(other is Bounds)) return false;
			Bounds b = (Bounds)other;
			return center.Equals(b.center) && extents.Equals(b.extents);
		}

		public override int GetHashCode() {
			return center.GetHashCode() ^ (extents.GetHashCode() << 2);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "Center: {0}, Extents: {1}", m_Center, m_Extents);
		}
	}
}
