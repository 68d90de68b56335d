using UnityEngine;

/// <summary>
/// A range from min to max.
/// </summary>
[System.Serializable]
public struct Interval {
	public float min;
	public float max;

	public Interval(float min, float max) {
		this.min = min;
		this.max = max;
	}

	/// <summary>
	/// A random value from min to max.
	/// </summary>
	public float random {
		get {return Random.Range(min, max);}
	}

	/// <summary>
	/// min at 0, max at 1.
	/// </summary>
	public float Lerp(float t) {
		return Mathf.Lerp(min, max, t);
	}

	public float Clamp(float value) {
		return Mathf.Clamp(value, min, max);
	}
}
