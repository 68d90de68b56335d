/*
 * Aims by setting forward directly, first flipping the platform 180° about its up axis when the
 * target lies behind the platform's forward. Reset does the same for the direction saved in Start.
 * aim is always true.
 */
using UnityEngine;

public class RotateWeaponAim : WeaponAimBehaviour
{
	public Transform platform;
	Vector3 defaultDirection;
	
	public override bool aim
	{
		get
		{
			return true;
		}
	}
	
	void Start()
	{
		defaultDirection = forward;
	}
	
	public override void Aim(Vector3 vector)
	{
		if(Vector3.Dot(platform.forward, vector) < 0)
		{
			platform.Rotate(platform.up * 180f, Space.World);
		}
		forward = vector;
	}

	public override void Reset()
	{
		if(Vector3.Dot(platform.forward, defaultDirection) < 0)
		{
			platform.Rotate(platform.up * 180f, Space.World);
		}
		forward = defaultDirection;
	}
}
