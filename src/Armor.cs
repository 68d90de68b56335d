/*
 * Keeps accumulated injury against a fixed health for one of four armor types, taking the matching
 * component of each Damage, and raises onUpdated after every change to injury.
 */
using UnityEngine;

[System.Serializable]
public class Armor
{
	public enum Type
	{
		Structure,
		Infantry,
		Vehicles,
		Aircraft
	}

	public Armor.Type type;
	public float health;
	float injury = 0.0f;

	public event System.Action<Armor> onUpdated;

	public float rate
	{
		get
		{
			// Remaining fraction of health: health 100 with injury 25 gives 0.75; injury beyond
			// health clamps to 0.
			return Mathf.Clamp(1.0f - injury / health, 0.0f, 1.0f);
		}
	}

	public bool Apply(Damage damage)
	{
		// Once injury reaches health, further damage is refused with false and no notification,
		// which is how callers tell a hit landed.
		if (injury >= health)
		{
			return false;
		}
		float damageValue = GetDamageValue(damage);
		if (damageValue > 0.0f)
		{
			injury += damageValue;
			NotifyOnUpdated();
			return true;
		}
		return false;
	}

	public bool Apply(float damage)
	{
		if (injury >= health)
		{
			return false;
		}
		if (damage > 0.0f)
		{
			injury += damage;
			NotifyOnUpdated();
			return true;
		}
		return false;
	}

	public float GetDamageValue(Damage damage)
	{
		switch (type)
		{
		case Armor.Type.Structure:
			return damage.structure;
		case Armor.Type.Infantry:
			return damage.infantry;
		case Armor.Type.Vehicles:
			return damage.vehicles;
		case Armor.Type.Aircraft:
			return damage.aircraft;
		default:
			return 0.0f;
		}
	}

	public float GetDamageRate(Damage damage)
	{
		// Fraction of full health that one hit would take, capped at 1; a 150 hit against 100
		// health gives 1.
		float rate = GetDamageValue(damage) / health;
	
		return (rate > 1.0f) ? 1.0f : rate;
	}

	public void Restore(float value)
	{
		injury = Mathf.Clamp(injury - value, 0, health);
		NotifyOnUpdated();
	}
	
	public void RestoreRate(float rate)
	{
		injury = Mathf.Clamp(injury - rate * health, 0, health);
		NotifyOnUpdated();
	}
	
	public void ResetInjury()
	{
		injury = 0;
		NotifyOnUpdated();
	}
	
	public bool CheckMask(int mask)
	{
		// The bit index is the enum order: Vehicles is 2, so its bit is 4, and the mask must
		// contain that bit.
		int bit = 1 << (int)type;
		return ((bit & mask) == bit);
	}
	
	public void SetRate(float value)
	{
		// Inverse of rate: value 0.75 with health 100 sets injury to 25, so rate reads back 0.75.
		injury = Mathf.Clamp01(1.0f - value) * health;
		NotifyOnUpdated();
	}

	void NotifyOnUpdated()
	{
		if(onUpdated != null)
			onUpdated(this);
	}
}
