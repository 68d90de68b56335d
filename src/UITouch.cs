using UnityEngine;

/// <summary>
/// One touch as the event source hands it to a listener: screen position in pixels, the move since
/// the last frame, its phase and the UI camera's ray through the position.
/// </summary>
public class UITouch
{
	public Vector2 position;
	public Vector2 delta;
	public TouchPhase phase;
	public Ray ray;
}
