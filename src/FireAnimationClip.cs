/*
 * Fire clip that plays the sprite animation and rotates through a pool of AudioSources created in
 * Start, so overlapping shots can sound at the same time.
 */
using UnityEngine;

public class FireAnimationClip : UnitAnimationClip
{
	const bool PLAY_ON_AWAKE = false;
	const float VOLUME = 0.6f;
	const float MAX_DISTANCE = 20f;
	const float MIN_DISTANCE = 0f;
	public GameObject audioSourceObject;
	public SpriteAnimation spriteAnimation;
	public AudioClip[] clips;
	AudioSource[] audioSources;
	private int clipIndex = 0;
	public int audioSourceCount = 3;
	
	void Start()
	{
		if(audioSourceObject != null)
		{
			audioSources = new AudioSource[audioSourceCount];
			for(int i = 0; i < audioSourceCount; i ++)
			{
				AudioSource source = audioSourceObject.AddComponent<AudioSource>();
				// Clips are assigned by index modulo, so 3 sources with 2 clips get clip 0, clip
				// 1, clip 0.
				source.clip = clips[i % clips.Length];
				source.priority = 124;
				source.playOnAwake = PLAY_ON_AWAKE;
				source.volume = VOLUME;
				source.rolloffMode = AudioRolloffMode.Linear;
				source.minDistance = MIN_DISTANCE;
				source.maxDistance = MAX_DISTANCE;
				audioSources[i] = source;
			}
		}
		else
			audioSourceCount = 0;
	}
	
	public override void Play()
	{
		spriteAnimation.Play();
		if(audioSourceCount > 0)
			audioSources[clipIndex ++ % audioSourceCount].Play();
	}
}
