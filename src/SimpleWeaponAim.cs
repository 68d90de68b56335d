/*
 * Snaps forward straight to the aim vector, and Reset restores the direction captured in Start; it
 * always reports aimed.
 */
using UnityEngine;

public class SimpleWeaponAim : WeaponAimBehaviour
{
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
		forward = vector;
	}

	public override void Reset()
	{
		forward = defaultDirection;
	}
}
