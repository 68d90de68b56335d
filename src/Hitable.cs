/*
 * Contract for objects that take damage at a given world point.
 */
using UnityEngine;

public interface Hitable
{
	void Hit(Damage damage, Vector3 point);
}
