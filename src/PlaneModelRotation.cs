/*
 * Spins the active plane model from horizontal touch drags. Each move replaces the impulse, and
 * Update rotates by it while easing it toward zero.
 */
using UnityEngine;

public class PlaneModelRotation : MonoBehaviour
{
	public UITouchPad touchPad;
	public PlaneModel planeModel;
	
	public float sensitivity = 1f;
	public Vector3 rotateVector = Vector3.up;
	
	float impulse;
	float direction;
	
	public float smooth = 1f;

	void Start ()
	{
		touchPad.onTouchMoved += OnTouchMoved;
	}
	
	void OnTouchMoved (UITouchPad touchPad, Vector2 delta)
	{
		Transform plane = planeModel.activeModel;
		if (plane != null)
		{
			impulse = sensitivity * -delta.x;
		}
	}
	
	void Update ()
	{
		Transform plane = planeModel.activeModel;
		// Rotation stops once the impulse falls to 0.1 or below.
		if (plane != null && Mathf.Abs(impulse) > 0.1f)
		{
			float dt = Time.deltaTime;
			
			impulse = Utils.Lerp(impulse, 0f, dt * smooth);
			plane.Rotate(rotateVector * impulse);
		}
	}
}
