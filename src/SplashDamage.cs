/*
 * Applies the configured damage, tagged with the weapon id, to the Hitable passed in at the given
 * point.
 */
using UnityEngine;

public class SplashDamage : MountCollision
{
	public DamageConfigurator damageConfigurator;
	public float splashRange = 1f;
	
	public override void Collide(Hitable hitable, Vector3 point, int weaponId)
	{
		hitable.Hit(damageConfigurator.GetDamageWithWeaponId(weaponId), point);
	}
}
