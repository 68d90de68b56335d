// Engine stand-in: Quaternion (not the engine; plain own code written for this project's scripts).
using System;
using System.Globalization;

namespace UnityEngine {
	/// <summary>Rotation as a unit quaternion. Euler angles in degrees, applied z first, then x, then y.</summary>
	public struct Quaternion {
		public const float kEpsilon = 1e-6f;

		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		/// <summary>Euler angles in degrees, each in 0..360.</summary>
		public Vector3 eulerAngles {
			get { return ToEuler(this); }
		}

		public static float Dot(Quaternion a, Quaternion b) {
			return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		}

		/// <summary>Angle between two rotations in degrees.</summary>
		public static float Angle(Quaternion a, Quaternion b) {
			float dot = Dot(a, b);
			if (dot > 1f - kEpsilon) return 0f;
			return (float)Math.Acos(Math.Min(Math.Abs(dot), 1f)) * 2f * Mathf.Rad2Deg;
		}

		/// <summary>Inverse of a unit rotation (its conjugate).</summary>
		public static Quaternion Inverse(Quaternion rotation) {
			return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
		}

		/// <summary>Rotation of angle degrees around axis.</summary>
		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			Vector3 n = axis.normalized;
			double half = angle * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
		}

		/// <summary>Rotation of z degrees around z, then x around x, then y around y.</summary>
		public static Quaternion Euler(float x, float y, float z) {
			double hx = x * Math.PI / 360.0, hy = y * Math.PI / 360.0, hz = z * Math.PI / 360.0;
			double sx = Math.Sin(hx), cx = Math.Cos(hx);
			double sy = Math.Sin(hy), cy = Math.Cos(hy);
			double sz = Math.Sin(hz), cz = Math.Cos(hz);
			return new Quaternion(
				(float)(cy * sx * cz + sy * cx * sz),
				(float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz),
				(float)(cy * cx * cz + sy * sx * sz));
		}

		public static Quaternion Euler(Vector3 euler) {
			return Euler(euler.x, euler.y, euler.z);
		}

		static Vector3 ToEuler(Quaternion q) {
			double qx = q.x, qy = q.y, qz = q.z, qw = q.w;
			double n = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
			if (n > 0.0) {
				qx /= n; qy /= n; qz /= n; qw /= n;
			}
			// rows of the rotation matrix Ry * Rx * Rz that the angles are read from
			double m00 = 1.0 - 2.0 * (qy * qy + qz * qz);
			double m02 = 2.0 * (qx * qz + qw * qy);
			double m10 = 2.0 * (qx * qy + qw * qz);
			double m11 = 1.0 - 2.0 * (qx * qx + qz * qz);
			double m12 = 2.0 * (qy * qz - qw * qx);
			double m20 = 2.0 * (qx * qz - qw * qy);
			double m22 = 1.0 - 2.0 * (qx * qx + qy * qy);
			double ax, ay, az;
			double cosX = Math.Sqrt(m10 * m10 + m11 * m11);
			if (cosX > 1e-7) {
				ax = Math.Atan2(-m12, cosX);
				ay = Math.Atan2(m02, m22);
				az = Math.Atan2(m10, m11);
			} else {
				// looking straight up or down: z and y turn about the same axis, put it all in y
				ax = m12 < 0.0 ? Math.PI / 2.0 : -Math.PI / 2.0;
				ay = Math.Atan2(-m20, m00);
				az = 0.0;
			}
			return new Vector3(Wrap360(ax), Wrap360(ay), Wrap360(az));
		}

		static float Wrap360(double radians) {
			double deg = radians * 180.0 / Math.PI;
			deg %= 360.0;
			if (deg < 0.0) deg += 360.0;
			float result = (float)deg;
			return result >= 360f ? 0f : result;
		}

		public static Quaternion LookRotation(Vector3 forward) {
			return LookRotation(forward, Vector3.up);
		}

		/// <summary>Rotation whose forward is forward and whose up is as near to upwards as it can be.</summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
			Vector3 f = forward.normalized;
			if (f == Vector3.zero) return identity;
			Vector3 r = Vector3.Cross(upwards, f);
			if (r.sqrMagnitude < 1e-12f) return FromToRotation(Vector3.forward, f);
			r = r.normalized;
			Vector3 u = Vector3.Cross(f, r);
			return FromBasis(r, u, f);
		}

		/// <summary>Rotation taking the unit axes onto right, up and forward (an orthonormal basis).</summary>
		internal static Quaternion FromBasis(Vector3 right, Vector3 up, Vector3 forward) {
			double m00 = right.x, m10 = right.y, m20 = right.z;
			double m01 = up.x, m11 = up.y, m21 = up.z;
			double m02 = forward.x, m12 = forward.y, m22 = forward.z;
			double trace = m00 + m11 + m22;
			double qx, qy, qz, qw, s;
			if (trace > 0.0) {
				s = Math.Sqrt(trace + 1.0) * 2.0;
				qw = 0.25 * s; qx = (m21 - m12) / s; qy = (m02 - m20) / s; qz = (m10 - m01) / s;
			} else if (m00 > m11 && m00 > m22) {
				s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2.0;
				qw = (m21 - m12) / s; qx = 0.25 * s; qy = (m01 + m10) / s; qz = (m02 + m20) / s;
			} else if (m11 > m22) {
				s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2.0;
				qw = (m02 - m20) / s; qx = (m01 + m10) / s; qy = 0.25 * s; qz = (m12 + m21) / s;
			} else {
				s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2.0;
				qw = (m10 - m01) / s; qx = (m02 + m20) / s; qy = (m12 + m21) / s; qz = 0.25 * s;
			}
			return Normalize(new Quaternion((float)qx, (float)qy, (float)qz, (float)qw));
		}

		/// <summary>Shortest rotation turning direction fromDirection onto toDirection.</summary>
		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) {
			Vector3 a = fromDirection.normalized;
			Vector3 b = toDirection.normalized;
			if (a == Vector3.zero || b == Vector3.zero) return identity;
			float dot = Vector3.Dot(a, b);
			if (dot >= 1f - kEpsilon) return identity;
			if (dot <= -1f + kEpsilon) return AngleAxis(180f, OrthogonalAxis(a));
			Vector3 c = Vector3.Cross(a, b);
			return Normalize(new Quaternion(c.x, c.y, c.z, 1f + dot));
		}

		/// <summary>A unit axis perpendicular to the unit vector v (for half turns).</summary>
		internal static Vector3 OrthogonalAxis(Vector3 v) {
			Vector3 axis = Vector3.Cross(v, Vector3.up);
			if (axis.sqrMagnitude < 1e-6f) axis = Vector3.Cross(v, Vector3.right);
			return axis.normalized;
		}

		/// <summary>Spherical interpolation along the shortest way, t clamped to 0..1.</summary>
		public static Quaternion Slerp(Quaternion from, Quaternion to, float t) {
			t = Mathf.Clamp01(t);
			double dot = Dot(from, to);
			if (dot < 0.0) {
				to = new Quaternion(-to.x, -to.y, -to.z, -to.w);
				dot = -dot;
			}
			if (dot > 0.9995) return Lerp(from, to, t);
			double theta = Math.Acos(Math.Min(dot, 1.0));
			double sin = Math.Sin(theta);
			float wa = (float)(Math.Sin((1.0 - t) * theta) / sin);
			float wb = (float)(Math.Sin(t * theta) / sin);
			return Normalize(new Quaternion(from.x * wa + to.x * wb, from.y * wa + to.y * wb, from.z * wa + to.z * wb, from.w * wa + to.w * wb));
		}

		/// <summary>Normalized linear interpolation along the shortest way, t clamped to 0..1.</summary>
		public static Quaternion Lerp(Quaternion from, Quaternion to, float t) {
			t = Mathf.Clamp01(t);
			if (Dot(from, to) < 0f) to = new Quaternion(-to.x, -to.y, -to.z, -to.w);
			float s = 1f - t;
			return Normalize(new Quaternion(from.x * s + to.x * t, from.y * s + to.y * t, from.z * s + to.z * t, from.w * s + to.w * t));
		}

		static Quaternion Normalize(Quaternion q) {
			float n = (float)Math.Sqrt(Dot(q, q));
			if (n < Mathf.Epsilon) return identity;
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		/// <summary>Composes: rhs is applied first, then lhs.</summary>
		public static Quaternion operator *(Quaternion lhs, Quaternion rhs) {
			return new Quaternion(
				lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
				lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
				lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
				lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
		}

		/// <summary>Rotates the point.</summary>
		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			Vector3 q = new Vector3(rotation.x, rotation.y, rotation.z);
			Vector3 t = Vector3.Cross(q, point) * 2f;
			return point + t * rotation.w + Vector3.Cross(q, t);
		}

		/// <summary>Exact equality of the components.</summary>
		public override bool Equals(object other) {
			if (!(other is Quaternion)) return false;
			Quaternion q = (Quaternion)other;
			return x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w);
		}

		public override int GetHashCode() {
			return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
		}
	}
}
