// Engine stand-in: Mathf (not the engine; plain own code written for this project's scripts).
using System;

namespace UnityEngine {
	/// <summary>Float math helpers with the engine's names and conventions (angles in degrees where the engine uses them).</summary>
	public struct Mathf {
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = (float)(Math.PI / 180.0);
		public const float Rad2Deg = (float)(180.0 / Math.PI);
		public static readonly float Epsilon = float.Epsilon;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Tan(float f) { return (float)Math.Tan(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		/// <summary>Rounds half to even, like the engine.</summary>
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		/// <summary>Rounds half to even, like the engine.</summary>
		public static int RoundToInt(float f) { return (int)Math.Round(f); }

		/// <summary>1 for zero and positive values, -1 for negative ones.</summary>
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }

		public static float Clamp(float value, float min, float max) {
			if (value < min) value = min;
			else if (value > max) value = max;
			return value;
		}

		public static int Clamp(int value, int min, int max) {
			if (value < min) value = min;
			else if (value > max) value = max;
			return value;
		}

		public static float Clamp01(float value) {
			if (value < 0f) return 0f;
			if (value > 1f) return 1f;
			return value;
		}

		/// <summary>Interpolates between a and b by t clamped to 0..1.</summary>
		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Clamp01(t);
		}

		/// <summary>t wrapped into 0..length.</summary>
		public static float Repeat(float t, float length) {
			return Clamp(t - Floor(t / length) * length, 0f, length);
		}

		/// <summary>t going back and forth between 0 and length.</summary>
		public static float PingPong(float t, float length) {
			t = Repeat(t, length * 2f);
			return length - Math.Abs(t - length);
		}
	}
}
