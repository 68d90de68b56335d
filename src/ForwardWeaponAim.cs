/*
 * Aims by turning the whole unit a smoothed step toward the stored direction each frame. aim is
 * true while the angle between the unit's forward and that direction is under aimAngle.
 */
using UnityEngine;

public class ForwardWeaponAim : WeaponAimBehaviour
{
	const float FILTER_RATIO = 100f;
	public Unit unit;
	public float smooth;
	public float aimAngle = 5f;
	Vector3 direction;
	
	public override bool aim
	{
		get
		{
			return Quaternion.Angle(Quaternion.LookRotation(unit.forward), 
									Quaternion.LookRotation(direction)) < aimAngle;
		}
	}
	
	void Update()
	{
		if(direction != Vector3.zero)
		{
			float deltaTime = Time.deltaTime;
			// Turning happens only when the filtered normal is exactly perpendicular to the
			// direction, that is when the direction lies in the unit's plane.
			if(Vector3.Dot(Utils.NoiseFilter(unit.normal, FILTER_RATIO), direction) == 0f)
			{
				Vector3 tempDirection = Vector3.Lerp(unit.forward, direction, deltaTime * smooth);
				unit.Rotate(Quaternion.FromToRotation(unit.forward, tempDirection).eulerAngles);
			}
		}
	}	
	
	public override void Aim(Vector3 vector)
	{
		direction = Utils.NoiseFilter(vector, FILTER_RATIO);
	}

	public override void Reset()
	{
		// A zero direction stops the turning in Update.
		direction = Vector3.zero;
	}
}
