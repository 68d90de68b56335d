/*
 * Base weapon with a cooldown timer that Reload starts and Update counts down. Fire and Reload
 * raise events; aiming goes to an optional behaviour.
 */
using UnityEngine;

public class Weapon : AObject
{
	public event System.Action < Weapon > onReload;
	public event System.Action < Weapon > onFire;

	public WeaponAimBehaviour aimBehaviour;
	public float range = 5;
	public float cooldown = 1;
	
	protected float timer;

	public virtual float rate
	{
		get
		{
			// Right after Reload this gives 0. With cooldown 1 and timer 0.25 it gives 0.75, and
			// an undershooting timer pushes it above 1.
			return 1 - timer / cooldown;
		}
	}

	public virtual bool ready
	{
		get
		{
			return timer <= 0;
		}
	}

	public bool aim
	{
		get
		{
			// Without an aim behaviour, the weapon counts as aimed.
			return aimBehaviour != null ? aimBehaviour.aim : true;
		}
	}

	void Update()
	{
		if (timer > 0)
		{
			timer -= Time.deltaTime;
		}
	}

	public virtual void Fire()
	{
		if (onFire != null)
		{
			onFire(this);
		}
	}

	public virtual void Reload()
	{
		timer = cooldown;
		if (onReload != null)
		{
			onReload(this);
		}
	}

	public void Aim(Vector3 vector)
	{
		if (aimBehaviour != null)
		{
			aimBehaviour.Aim(vector);
		}
	}

	public void Reset()
	{
		if(aimBehaviour != null)
		{
	    	aimBehaviour.Reset();
		}
	}
}
