// Engine stand-in: Random (not the engine; plain own code written for this project's scripts).
using System;

namespace UnityEngine {
	/// <summary>The engine's random numbers: one generator, re-created when seed is set.</summary>
	public sealed class Random {
		static System.Random s_Rng = new System.Random(Environment.TickCount);

		/// <summary>Setting it restarts the sequence.</summary>
		public static int seed {
			set { s_Rng = new System.Random(value); }
		}

		/// <summary>A number in 0..1, both ends included.</summary>
		public static float value {
			get { return (float)(s_Rng.NextInt64(0, (1L << 24) + 1) / (double)(1 << 24)); }
		}

		/// <summary>A float in min..max, both ends included.</summary>
		public static float Range(float min, float max) {
			return min + (max - min) * value;
		}

		/// <summary>An int in min..max-1 (max excluded); when max &lt; min, in max+1..min; min when they are equal.</summary>
		public static int Range(int min, int max) {
			if (min < max) return (int)(min + s_Rng.NextInt64(0, (long)max - min));
			if (min > max) return (int)(min - s_Rng.NextInt64(0, (long)min - max));
			return min;
		}

		/// <summary>A point inside the sphere of radius 1.</summary>
		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (p.sqrMagnitude <= 1f) return p;
				}
			}
		}

		/// <summary>A point inside the circle of radius 1.</summary>
		public static Vector2 insideUnitCircle {
			get {
				while (true) {
					Vector2 p = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
					if (p.sqrMagnitude <= 1f) return p;
				}
			}
		}

		/// <summary>A uniformly random rotation.</summary>
		public static Quaternion rotation {
			get {
				double u1 = s_Rng.NextDouble(), u2 = s_Rng.NextDouble() * 2.0 * Math.PI, u3 = s_Rng.NextDouble() * 2.0 * Math.PI;
				double a = Math.Sqrt(1.0 - u1), b = Math.Sqrt(u1);
				return new Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3)));
			}
		}
	}
}
