/*
 * Routes unit events to optional clips: Fire and Explode play their own clips, while Move and Stop
 * start and stop the same moveClip. Any unassigned clip turns its call into a no-op.
 */
using UnityEngine;

public class UnitView : AObject
{
	public UnitAnimationClip fireClip;
	public UnitAnimationClip explodeClip;
	public UnitAnimationClip moveClip;
	
	public void Fire()
	{
		if(fireClip != null)
			fireClip.Play();
	}
	
	public void Explode()
	{
		if(explodeClip != null)
			explodeClip.Play();
	}
	
	public void Move()
	{
		if(moveClip != null)
			moveClip.Play();
	}
	
	public void Stop()
	{
		if(moveClip != null)
			moveClip.Stop();
	}
}
