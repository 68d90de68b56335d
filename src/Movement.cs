/*
 * Base for movement components. Move and Stop only raise onStateChanged with the new state, the
 * speed and state properties return zero or Stop until a subclass overrides them, and direction
 * reads and writes the transform's forward.
 */
using System;
using UnityEngine;

public partial class Movement : AObject {
	public enum State { 
		Stop, 
		Move 
	}

	public event Action<State> onStateChanged;

	public virtual Vector3 velocity { get { return Vector3.zero; }}
	public virtual float currentSpeed { get { return 0f; }}
	public virtual float maxSpeed { get { return 0f; } set {} }
	public virtual float remainingDistance { get { return 0f; } }
	
	public virtual State activeState { get { return State.Stop; } }

	public virtual void Move (Vector3 direction) {
		ChangeState (State.Move);
	}
	
	public virtual void Stop () {
		ChangeState (State.Stop);
	}

	public virtual void Destroy () {}
	
	protected void ChangeState (State state) {
		if (onStateChanged != null) {
			onStateChanged (state);
		}
	}
}

public partial class Movement {
	public float speed = 1;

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
		// Reverses the heading by negating forward, so (0, 0, 1) becomes (0, 0, -1).
		transform.forward = transform.forward * -1;
	}

	public void changeSpeed(float amount) {
		// A negative amount slows the unit.
		speed = speed + amount;
	}
	
	public virtual void Resize(int xMax, int zMax) {
	}
}
