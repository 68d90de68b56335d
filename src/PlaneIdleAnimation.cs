/*
 * Tilts the object toward an angle proportional to the movement's vertical direction, easing
 * toward it each frame, and resets the tilt when enabled.
 */
using UnityEngine;

public class PlaneIdleAnimation : AObject {
    public PlaneMovementExt movement;

    float timer;

    public float rotateAngle = 10.0f;
    public float rotateSpeed = 5.0f;
    public Vector3 rotateDirection = Vector3.forward;

    void OnEnable()
    {
        localRotation = Quaternion.identity;
    }

	void Update () {
        // With direction.y at 1 and an angle of 10, the target is 10 degrees about
        // rotateDirection; the deltaTime*rotateSpeed factor covers only part of the way each
        // frame.
        localRotation = Quaternion.Slerp(localRotation, Quaternion.Euler(rotateDirection * movement.direction.y * rotateAngle), Time.deltaTime * rotateSpeed);
	}
}
