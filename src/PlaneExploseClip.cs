/*
 * Plays by spawning falldownAnimation at this object's position and rotation.
 */
using UnityEngine;

public class PlaneExploseClip : UnitAnimationClip
{
	public BoxFalldownAnimation falldownAnimation;
	
	public override void Play()
	{
		falldownAnimation.Instantiate(position, rotation);
	}
}
