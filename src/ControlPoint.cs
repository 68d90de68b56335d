using UnityEngine;

/// <summary>
/// A point units are sent to: the place within radius of it that is nearest the caller.
/// </summary>
public class ControlPoint : AObject {
	public float radius;

	public Vector3 GetPoint(Vector3 point) {
		return position + Vector3.ClampMagnitude(point - position, radius);
	}
}
