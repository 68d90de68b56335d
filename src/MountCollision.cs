/*
 * Abstract hook through which a mount applies its hit to a Hitable at a point for a given weapon
 * id.
 */
using UnityEngine;

public abstract class MountCollision : AObject
{
	public abstract void Collide(Hitable hitable, Vector3 point, int weaponId);
}
