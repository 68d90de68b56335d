/*
 * Each enable, with chance rate, plays one random clip once; rate 1 plays nearly always, 0 never.
 */
using System;
using UnityEngine;

/// <summary>
/// RU: Рандомайзер звуков
/// </summary>
public class SoundEffectRandomizer : MonoBehaviour
{
	public AudioSource audioSource;
	public AudioClip[] clips;
	public float rate = 1;

	private void OnEnable()
	{
		if(UnityEngine.Random.value < rate) audioSource.PlayOneShot(clips[UnityEngine.Random.Range(0, clips.Length)]);
	}
}
