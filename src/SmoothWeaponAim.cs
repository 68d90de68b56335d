/*
 * Turns toward the last aim at rotateSpeed degrees per second. Aim records the start direction and
 * the time the turn needs, and Update slerps by the elapsed fraction. After Reset the zero
 * direction makes Update ease the local rotation back to identity at resetSpeed.
 */
using UnityEngine;

public class SmoothWeaponAim : WeaponAimBehaviour
{
	const float FILTER_RATIO = 100f;
	public float rotateSpeed = 360f;
	public float resetSpeed = 5f;
	public float aimAngle = 5f;
	float rotateTime;
	float rotateTimer;
	Vector3 direction;
	Vector3 previousDirection;
	
	public override bool aim
	{
		get
		{
			return Quaternion.Angle(Quaternion.LookRotation(forward),
				Quaternion.LookRotation(direction)) < aimAngle;
		}
	}
	
	void Update()
	{
		float deltaTime = Time.deltaTime;
		// A zero frame time, for example when paused, leaves the rotation untouched.
		if(deltaTime == 0f)
			return;
		if(direction != Vector3.zero)
		{
			rotateTimer += deltaTime;
			Vector3 tempDirection = Vector3.Slerp(previousDirection, direction, rotateTimer / rotateTime);
			Rotate(Quaternion.FromToRotation(forward, tempDirection).eulerAngles);
		}
		else
		{
			localRotation = Quaternion.Lerp(localRotation, Quaternion.identity, deltaTime * resetSpeed);
		}
	}
	
	public override void Aim(Vector3 vector)
	{
		direction = vector;
		rotateTimer = 0;
		// Turn time is angle / rotateSpeed; 90° at 360 gives 0.25 seconds.
		rotateTime = Quaternion.Angle(Quaternion.LookRotation(forward), Quaternion.LookRotation(direction)) / rotateSpeed;
		previousDirection = forward;
	}

	public override void Reset()
	{
		direction = Vector3.zero;
	}
}
