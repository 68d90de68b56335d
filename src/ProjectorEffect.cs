/*
 * Keeps one looping audio source alive across scene loads and fades its volume on each load. Loads
 * of scene index above 1 fade toward minVolume (0.025 by default), and other loads fade toward
 * maxVolume (0.1). No fade starts when the volume is already past the goal. Update restarts
 * loopClip whenever the source stops and steps any active fade.
 */
using UnityEngine;

public class ProjectorEffect : MonoBehaviour {

    public enum VolumeEffect
    {
        None,
        FadeIn,
        FadeOut
    }

    public AudioSource audioSource;
    public AudioClip loopClip;

    public float minVolume = 0.05F / 2;
    public float maxVolume = 0.2F / 2;
    public float time = 1.0f;

    /// <summary>
    /// Elapsed fade time. A value equal to time means no fade is running.
    /// </summary>
    private float timer;
    private float lastTime;
    private float volume;
    private bool fadeIn;
    private bool fadeOut;
    private float fromVolume;
    private float toVolume;
    private VolumeEffect volumeEffect;

    void  Awake()
    {
        // No fade until a level load sets one, so the first scene keeps the source's volume.
        timer = time;
        DontDestroyOnLoad(gameObject);
    }

    void OnLevelWasLoaded(int level)
    {
        if (level > 1 )
        {
            // Fades down only when above minVolume; otherwise it marks the fade as done.
            if (audioSource.volume > minVolume)
            {
                fromVolume = audioSource.volume;
                toVolume = minVolume;
                timer = 0;
            }
            else
            {
                timer = time;
            }
        }
        else
        {
            if (audioSource.volume < maxVolume)
            {
                fromVolume = audioSource.volume;
                toVolume = maxVolume;
                timer = 0f;
            }
            else
            {
                timer = time;
            }
        }   
    }

    void Update() 
    {
        if(!audioSource.isPlaying)
        {
            audioSource.clip = loopClip;
            audioSource.loop = true;
            audioSource.Play();
        }

        // The fraction timer/time goes from 0 to about 1; with time 1, half a second in passes 0.5
        // to Utils.Lerp.
        if(timer < time)
        {
            timer += Time.deltaTime;
            audioSource.volume = Utils.Lerp(fromVolume, toVolume, timer / time);
        }
    }
}
