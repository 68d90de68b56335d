/*
 * Applies the configured damage, tagged with the weapon id, to the hit target at the contact
 * point.
 */
using UnityEngine;

public class SimpleDamage : MountCollision
{
	public DamageConfigurator damageConfigurator;

	public override void Collide(Hitable hitable, Vector3 point, int weaponId)
	{
		hitable.Hit(damageConfigurator.GetDamageWithWeaponId(weaponId), point);
	}
}
