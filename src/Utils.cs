using UnityEngine;

/// <summary>
/// Small math helpers.
/// </summary>
public static class Utils {
	/// <summary>
	/// True when a and b are closer than distance. Also an extension of Vector3.
	/// </summary>
	public static bool IsDistanceLow(this Vector3 a, Vector3 b, float distance) {
		return (a - b).sqrMagnitude < distance * distance;
	}

	/// <summary>
	/// t is clamped to 0..1.
	/// </summary>
	public static float Lerp(float from, float to, float t) {
		return from + (to - from) * Mathf.Clamp01(t);
	}

	/// <summary>
	/// t is clamped to 0..1.
	/// </summary>
	public static Vector3 Vector3Lerp(Vector3 from, Vector3 to, float t) {
		return from + (to - from) * Mathf.Clamp01(t);
	}

	/// <summary>
	/// Rounds each component to steps of 1/ratio, so tiny float noise reads as zero: ratio 100
	/// turns (0.004, 1, 0) into (0, 1, 0).
	/// </summary>
	public static Vector3 NoiseFilter(Vector3 vector, float ratio) {
		return new Vector3(Mathf.Round(vector.x * ratio) / ratio,
		                   Mathf.Round(vector.y * ratio) / ratio,
		                   Mathf.Round(vector.z * ratio) / ratio);
	}

	/// <summary>
	/// Halves round up: 2.5 gives 3, -2.5 gives -2.
	/// </summary>
	public static int RoundToInt(float value) {
		return Mathf.FloorToInt(value + 0.5f);
	}
}
