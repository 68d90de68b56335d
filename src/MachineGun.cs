/*
 * Each shot adds heat to overheat, and ready requires overheat below 1. Cooling in FixedUpdate
 * runs only while timer is 0 or below.
 */
using UnityEngine;

public class MachineGun : Weapon
{
	const float OVERHEAT_PENALTY = 0.5f;
	public Mount mount;
	public int weaponId;
	public Transform point;
	public float heat = 0.1f;
	public float cooling = 0.1f;
	public float overheat{ get; private set; }

	public override bool ready
	{
		get
		{
			return (base.ready && overheat < 1f);
		}
	}

	void OnEnable()
	{
		Reload();
		overheat = 0;
	}
	
	void FixedUpdate()
	{
		if(timer <= 0 && overheat > 0)
			overheat -= Time.deltaTime * cooling;
	}

	public override void Fire()
	{
		if(ready)
		{
			mount.Instantiate(point.position, point.rotation, weaponId);
			base.Fire();
			Reload();
			
			// Crossing 1 adds a 0.5 penalty: at 0.95 with heat 0.1 it becomes 1.55, so with
			// cooling 0.1 it needs over 5.5 seconds of cooling to get below 1 again.
			if ((overheat += heat) > 1f)
			{
				overheat += OVERHEAT_PENALTY;
			}
		}
	}

}
