/*
 * Plane motion like PlaneMovement, applied to a target that is either the plane itself or, with
 * interpolation on, a separate rally point the plane eases toward. location packs the target's
 * depth, height and pitch into one int through CompressUtils. The SetLocation overloads write a
 * plain or packed location back to the target, optionally advanced by elapsed time.
 */
using UnityEngine;

public class PlaneMovementExt : Movement {
	private const float SMOOTH = 10f;

	public Transform plane;
	
	public float speed = 6f;
	public float rotateAngle = 120f;
	public float rotateRadius = 3f;
		
	private Transform rallyPoint;
	
	private bool reverse;
	
	public override float maxSpeed {
		get {
			return speed;
		} set {
			speed = value;
		}
	}
	
	public Vector3 direction { get; private set; }
	
	public int location { 
		get {		
			Vector3 position = target.position;
			Vector3 eulerAngles = target.rotation.eulerAngles;
			// The target's x is never packed.
			return CompressUtils.CompressPosition (position.z) + CompressUtils.CompressHeight (position.y) + CompressUtils.CompressAngle (eulerAngles, target, reverse);
		}
	}
		
	private Transform target {
		get {
			return rallyPoint != null ? rallyPoint : plane;
		}
	}
	
	private void OnEnable () {
		// reverse is fixed on enable from whether the plane faces world back, and packing and
		// unpacking the angle both depend on it.
		reverse = Vector3.Dot (Vector3.forward, forward) < 0f;
	}

	private void Update () {
		float deltaTime = Time.deltaTime;
		
		if (direction != Vector3.zero) {
			float verticalDirection = direction.y;
			target.RotateAround (target.position + target.up * verticalDirection * rotateRadius, -target.right * verticalDirection, rotateAngle * deltaTime);
		} else {
			Vector3 position = target.position + target.forward * speed * deltaTime;
			position.x = 0f;
			target.position = position;
		}

		if (rallyPoint != null) {
			// Each frame closes SMOOTH × deltaTime of the gap, which is 0.2 of it at 0.02 s per
			// frame.
			plane.position = Vector3.Lerp (plane.position, rallyPoint.position, SMOOTH * deltaTime);
			plane.rotation = Quaternion.Slerp (plane.rotation, rallyPoint.rotation, SMOOTH * deltaTime);
		}
	}
	
	public override void Move (Vector3 direction) {		
		this.direction = direction;
	}
	
	public override void Stop () {
		direction = Vector3.zero;
	}
	
	public void Interpolation (bool value) {
		if (value) {		
			// Each true call creates a new rally point at the plane's pose. A false call must
			// follow a true one, since it destroys the current rally point.
			GameObject go = new GameObject (string.Format ("RallyPoint<{0}>", plane.name));
			rallyPoint = go.transform;
			rallyPoint.position = plane.position;
			rallyPoint.rotation = plane.rotation;
		} else {
			Destroy (rallyPoint.gameObject);
			rallyPoint = null;
		}
	}
	
	public void SetLocation (Vector3 position, Quaternion rotation) {
		target.position = position;
		target.rotation = rotation;
	}
	
	public void SetLocation (int value) {		
		Vector3 eulerAngles = CompressUtils.DecompressAngle (value, reverse);
		float depth = CompressUtils.DecompressPosition (value);
		float height = CompressUtils.DecompressHeight (value);
		
		this.target.position = new Vector3 (0f, height, depth);
		this.target.rotation = Quaternion.Euler (eulerAngles);
	}
	
	public void SetLocation (int value, float deltaTime) {
		SetLocation (value);
		
		if (direction == Vector3.zero) {
			// Extrapolates from the decoded location using the current command: straight ahead by
			// speed × deltaTime, or along the loop by rotateAngle × deltaTime degrees.
			target.position += target.forward * speed * deltaTime;
		} else {
			float verticalDirection = direction.y;
			target.RotateAround (target.position + target.up * verticalDirection * rotateRadius, -target.right * verticalDirection, rotateAngle * deltaTime);
		}
	}	
}
