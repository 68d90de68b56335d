/*
 * Flies a plane in the y–z plane. With a nonzero direction it loops at rotateAngle degrees per
 * second around a point rotateRadius away; otherwise it moves forward at speed with x pinned to 0.
 */
using UnityEngine;

public class PlaneMovement : Movement {
	public Transform plane;

	public float speed = 6f;
	public float rotateAngle = 120f;
	public float rotateRadius = 3f;
	
	protected Vector3 direction;
	
	public override float maxSpeed {
		get {
			return speed;
		} set {
			speed = value;
		}
	}
	
	private void OnEnable () {
		direction = Vector3.zero;
	}

	private void Update () {
		float deltaTime = Time.deltaTime;
		
		if (direction != Vector3.zero) {
			float verticalDirection = direction.y;
			// The sign of direction.y picks the side of the center and the spin, and with the
			// defaults a full loop takes 3 s.
			plane.RotateAround (plane.position + plane.up * verticalDirection * rotateRadius, -plane.right * verticalDirection, rotateAngle * deltaTime);
		} else {		
			Vector3 position = plane.position + plane.forward * speed * deltaTime;
			position.x = 0f;
			
			plane.position = position;
		}
	}
	
	public override void Move (Vector3 direction) {		
		this.direction = direction;
	}
	
	public override void Stop () {
		direction = Vector3.zero;
	}
}
