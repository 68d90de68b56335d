using UnityEngine;

public class Movement : MonoBehaviour {
	public float speed = 1;
	
	public enum State {
		Move,
		Stop,
	}

	public virtual State activeState {
		// The base never moves, so it always reports Stop.
		get {return State.Stop;}
	}

	public Vector3 boardBounds;
	
	public virtual float getSpeed {
		get { return speed; }
	}
	
	// Direction
	public Vector3 direction {
		get {
			return transform.forward;
		} set {
			transform.forward = value;
		}
	}

	public void invertDirection() {
		transform.forward = transform.forward * -1;
	}
	
	// Global position
	public Vector3 position {
		get {
			return transform.localPosition;
		}
	}
	
	// Get movement normal
	public Vector3 normal {
		get {
			return transform.up;
		}
	}

	public void changeSpeed(float amount) {
		// No limit is applied, so a negative amount can bring speed to zero or below.
		speed = speed + amount;
	}
	
	// Internal functionality that is called when an individual moves
	public virtual void Move(Vector3 direction) {
		transform.forward = direction;
	}
	
	// Internal functionality that is called when an individual stop's
	public virtual void Stop() {
	}
	
	public virtual void Resize(int xMax, int zMax) {
	}
}
