/*
 * Moves one piece by its own velocity under gravity until it lands on groundHeigth, spinning it
 * meanwhile, and restores its recorded local pose when reset or disabled.
 */
using UnityEngine;

public class GEPhysicsParticle:AObject
{
	public float groundHeigth;
	public float mass=1;

	Vector3 impulse;
	Vector3 defaultPosition;
	Quaternion defaultRotation;
	Vector3 rotateDirection;

	void OnEnable()
	{
		// Records the rest pose each time the object is enabled; ResetParticles returns to it.
		defaultPosition = localPosition;
		defaultRotation = localRotation;
	}

	void OnDisable()
	{
		ResetParticles();
	}

	public bool UpdatePosition(float deltaTime,Vector3 gravity)
	{
		if (!show || impulse == Vector3.zero) {
			return false;
		}
		impulse += gravity*mass*deltaTime;
		Vector3 p = position + impulse * deltaTime;
		// Landing clamps y to the ground and zeroes impulse, which also stops rotation and any
		// later position updates.
		if (p.y < groundHeigth) {
			p.y = groundHeigth;
			impulse = Vector3.zero;
		}
		position = p;
		return true;
	}

	public void UpdateRotation(float deltaTime,float angle)
	{
		if (impulse != Vector3.zero && angle > 0) {
			// Spins at angle/mass degrees per second, times the force's length, about an axis
			// fixed when the force is applied.
			goTransform.Rotate (rotateDirection * (angle / mass) * deltaTime, Space.World);
		}
	}

	public void ApplyForce(Vector3 force)
	{
		impulse = force;
		rotateDirection = Random.rotation * force;
	}

	public void ResetParticles()
	{
		localPosition = defaultPosition;
		localRotation = defaultRotation;
	}
}
