/*
 * Fades an audio source's volume up across volume over time seconds after each enable. While game
 * time is stopped, it fades back down in real time. It can also bend the pitch by how far forward
 * points up.
 */
using UnityEngine;

public class SoundEffectFade : AObject {

    public AudioSource audioSource;
    public float time = 1.0f;
    public Interval volume;
    public float pitch = 0.1f;
    public bool pitchEffect;

    private float timer;
    /// <summary>
    /// Real time at the end of the last Update. While paused, the gap since then becomes the step
    /// for fading down.
    /// </summary>
    private float lastTime;

    void OnEnable()
    {
        audioSource.volume = volume.min;
        timer = 0;
    }

    void Update()
    {
        float dt = Time.deltaTime;

        // A zero deltaTime means game time is stopped, so real time drives the fade back toward
        // volume.min.
        if(dt == 0.0f) // Pause
        {
            if(timer > 0.0f)
            {
                dt = Time.realtimeSinceStartup - lastTime;
                timer -= dt;
                audioSource.volume = volume.Lerp(timer / time);
            }
        }
        else
        if(timer < time)
        {
            timer += Time.deltaTime;
            audioSource.volume = volume.Lerp(timer / time);
        }

        if(pitchEffect)
        {
            // The pitch is 1 plus pitch times the dot of forward and up. With pitch 0.1 and a dot
            // of 0.5, that gives 1.05.
            audioSource.pitch = 1.0f + Vector3.Dot(forward, Vector3.up) * pitch;
        }

        lastTime = Time.realtimeSinceStartup;
    }
}
