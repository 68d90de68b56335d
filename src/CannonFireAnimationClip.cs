/*
 * Fire clip that starts recoilAnimation and, if assigned, the audio source together.
 */
using UnityEngine;

public class CannonFireAnimationClip : UnitAnimationClip
{
	public RecoilAnimation recoilAnimation;
	public AudioSource audioSource;
	
	public override void Play()
	{
		recoilAnimation.Play();
		if(audioSource != null)
			audioSource.Play();
	}
}
