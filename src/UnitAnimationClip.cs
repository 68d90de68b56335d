/*
 * Base clip whose Play and Stop do nothing; subclasses override only what they need.
 */
using UnityEngine;

public class UnitAnimationClip : AObject
{
	public virtual void Play(){}
	public virtual void Stop(){}
}
