using UnityEngine;

public partial class PlaneDollMovement : PlaneMovement {
	public void SetLocation (Vector3 location) {
		Vector3 desiredPosition = Vector3.zero;
		Vector3 desiredDirection = Vector3.zero;
		
		DecompressLocation (location, ref desiredPosition, ref desiredDirection);

		// Turns the plane onto the decoded heading in world space, then places it.
		Rotate (Quaternion.FromToRotation (forward, desiredDirection).eulerAngles, Space.World);
		position = desiredPosition;
	}
	
	public void SetLocationWithPrediction (Vector3 location, float direction) {
		Vector3 desiredPosition = Vector3.zero;
		Vector3 desiredDirection = Vector3.zero;
		
		DecompressLocation (location, ref desiredPosition, ref desiredDirection);
		
		// If the plane was flying straight, the time it took to cover the gap is estimated, then
		// the plane is turned along the arc for that time.
		if (this.direction == Vector3.zero) {
			float deltaTime = Vector3.Distance (position, desiredPosition) / speed;
			
			position = desiredPosition;
			Rotate (Quaternion.FromToRotation (forward, desiredDirection).eulerAngles, Space.World);
			goTransform.RotateAround (position + normal * direction * rotateRadius, -goTransform.right * direction, rotateAngle * deltaTime);
		} else if (direction == 0f) {			
			Vector3 rotateCenter = position + normal * this.direction.y * rotateRadius;
			// If it was turning, the time is taken from the arc angle and the plane is pushed
			// straight on for that time.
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
		
		// The x slot carries the pitch, signed by whether the yaw is 180, so the height and depth
		// stay intact.
		location.x = eulerAngles.x * (((int)eulerAngles.y) == 180 ? -1f : 1f);
		return location;
	}
	
	public static float CompressDirection (Vector3 direction, Vector3 normal) {
		return direction == Vector3.zero ? 0f : Mathf.Sign (direction.y);
	}
	
	public static Vector3 DecompressDirection (float direction, Vector3 normal) {
		return direction == 0f ? Vector3.zero : Vector3.up * direction;
	}
}
