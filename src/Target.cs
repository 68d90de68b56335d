/*
 * Base for hitable objects that carry Armor. Hit and Destroy here only raise onHit and
 * onDestroyed, leaving damage handling to subclasses. alive mirrors whether the game object is
 * active.
 */
using UnityEngine;

public abstract class Target : AObject, Hitable
{
	public event System.Action<Target, Damage> onHit;
	public event System.Action<Target> onDestroyed;
	
	public virtual bool alive
	{
		get
		{
			return gameObject.active;
		}
	}
	public float armorRate
	{
		get
		{
			return armor.rate;
		}
	}

	[HideInInspector]
	public int id;
	public Armor armor;
	public int limit;
	
	public virtual void Hit(Damage damage, Vector3 point)
	{
		if(onHit != null)
			onHit(this, damage);
	}
	
	public virtual void Destroy()
	{
		if(onDestroyed != null)
			onDestroyed(this);
	}
}
