/*
 * Adds a compact location form to PlaneMovement, with the position in y and z and the pitch in x,
 * whose sign carries the facing. It also adds methods that snap or extrapolate the plane onto a
 * received location. The prediction compares the local turn state with the received one to
 * estimate how long the location has been out of date.
 */
using UnityEngine;

public partial class PlaneDollMovement : PlaneMovement {
	public void SetLocation (Vector3 location) {
		Vector3 desiredPosition = Vector3.zero;
		Vector3 desiredDirection = Vector3.zero;
		
		DecompressLocation (location, ref desiredPosition, ref desiredDirection);

		Rotate (Quaternion.FromToRotation (forward, desiredDirection).eulerAngles, Space.World);
		position = desiredPosition;
	}
	
	public void SetLocationWithPrediction (Vector3 location, float direction) {
		Vector3 desiredPosition = Vector3.zero;
		Vector3 desiredDirection = Vector3.zero;
		
		DecompressLocation (location, ref desiredPosition, ref desiredDirection);
		
		if (this.direction == Vector3.zero) {
			// The plane flies straight while the sender turns, so the time to cover the gap at the
			// current speed stands in for the turn's start. For example, 3 units at speed 6 gives
			// 0.5 s, and with rotateAngle 120 the plane turns on by 60 degrees.
			float deltaTime = Vector3.Distance (position, desiredPosition) / speed;
			
			position = desiredPosition;
			Rotate (Quaternion.FromToRotation (forward, desiredDirection).eulerAngles, Space.World);
			goTransform.RotateAround (position + normal * direction * rotateRadius, -goTransform.right * direction, rotateAngle * deltaTime);
		} else if (direction == 0f) {			
			Vector3 rotateCenter = position + normal * this.direction.y * rotateRadius;
			// The plane turns while the sender flies straight, so the angle swept around the
			// current turn center, divided by rotateAngle, gives the elapsed time. The plane is
			// then placed that far ahead along its new forward.
			float deltaTime = Vector3.Angle (desiredPosition - rotateCenter, position - rotateCenter) / rotateAngle;
			
			Rotate (Quaternion.FromToRotation (forward, desiredDirection).eulerAngles, Space.World);
			position = (desiredPosition + forward * speed * deltaTime);
		} else {
			SetLocation (location);
		}
	}
	
	public static Vector3 CompressLocation (Vector3 position, Vector3 forward) {
		Vector3 location = position;
		Vector3 eulerAngles = UnityEngine.Quaternion.FromToRotation (UnityEngine.Vector3.forward, forward).eulerAngles;
		
		location.x = eulerAngles.x * (((int)eulerAngles.y) == 180 ? -1f : 1f);
		return location;
	}
	
	/// <summary>
	/// The inverse of CompressLocation: y and z are the position, x the pitch, negative (-0 too)
	/// when the yaw is 180.
	/// </summary>
	public static void DecompressLocation (Vector3 location, ref Vector3 position, ref Vector3 direction) {
		position = new Vector3 (0f, location.y, location.z);
		float yaw = 1f / location.x < 0f ? 180f : 0f;
		direction = Quaternion.Euler (Mathf.Abs (location.x), yaw, 0f) * Vector3.forward;
	}
	
	public static float CompressDirection (Vector3 direction, Vector3 normal) {
		// Only the vertical sign survives: zero gives 0, a y of zero or more gives 1, and any
		// other vector gives -1.
		return direction == Vector3.zero ? 0f : Mathf.Sign (direction.y);
	}
	
	public static Vector3 DecompressDirection (float direction, Vector3 normal) {
		return direction == 0f ? Vector3.zero : Vector3.up * direction;
	}
}
