/*
 * Plays one random clip; the integer Random.Range excludes its upper bound, so the index stays
 * within the array.
 */
using UnityEngine;

public class SoundFireAnimationClip : UnitAnimationClip
{
	public AudioSource audioSource;
	public AudioClip[]  clips;
	
	public override void Play()
	{
		audioSource.PlayOneShot(clips[Random.Range(0, clips.Length)]);
	}
}
