/*
 * Serializable set of per-armor-type values that builds a fresh Damage on each request. The damage
 * property leaves weaponId at 0, GetDamageWithWeaponId tags the weapon, and GetDamageWithRate also
 * scales all four values by the rate.
 */
using UnityEngine;
using System;

[Serializable]
public class DamageConfigurator
{
	public float structure = 0f;
	public float infantry = 0f;
	public float vehicles = 0f;
	public float aircraft = 0f;
	
	public DamageConfigurator(float structure, float infantry, float vehicles, float aircraft) 
	{
		this.structure = structure; 
		this.infantry = infantry; 
		this.vehicles = vehicles;
		this.aircraft = aircraft;
	}

	public Damage damage
	{
		get
		{
			return new Damage(structure, infantry, vehicles, aircraft);
		}
	}
	
	public Damage GetDamageWithWeaponId(int weaponId)
	{
		return new Damage(structure, infantry, vehicles, aircraft, weaponId);
	}
	public Damage GetDamageWithRate(int weaponId, float rate)
	{
		return new Damage(structure, infantry, vehicles, aircraft, weaponId, rate);
	}
}
