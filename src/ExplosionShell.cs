/*
 * Hitable part of a shell that turns any hit into aimShell.Explosion, ignoring the damage and
 * point, so shooting the shell detonates it.
 */
using UnityEngine;

public class ExplosionShell : MonoBehaviour, Hitable
{
	public AimShell aimShell;
	
	public void Hit (Damage damage, Vector3 point)
	{
		aimShell.Explosion();
	}
}
