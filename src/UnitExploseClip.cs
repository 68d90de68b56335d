/*
 * Plays by spawning unitExplosionAnimation at this object's position and rotation.
 */
using UnityEngine;

public class UnitExploseClip : UnitAnimationClip
{	
	public UnitExplosionAnimation unitExplosionAnimation;
	
	public override void Play()
	{
		unitExplosionAnimation.Instantiate(position, rotation);
	}
}
