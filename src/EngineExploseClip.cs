/*
 * Plays by spawning effect at this object's position and rotation.
 */
using UnityEngine;

public class EngineExploseClip : UnitAnimationClip
{
	public Effect effect;
	
	public override void Play()
	{
		effect.Instantiate(position, rotation);
	}
}
