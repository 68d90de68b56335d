/*
 * Kicks the object out by force from its starting local position and eases it back over time
 * seconds; Play restarts the kick.
 */
using UnityEngine;

public class RecoilAnimation : AObject {
    Vector3 defaultPosition;

    float timer;
    public Vector3 force;
    public float time;

    void Start () {
        defaultPosition = localPosition;
	}
	
	void Update () {
	    if (timer < time)
        {
            timer += Time.deltaTime;

            // timer/time runs from 0 to 1, so the offset shrinks: with a time of 0.2, after 0.1 s
            // the object is halfway back.
            localPosition = Utils.Vector3Lerp(defaultPosition + force, defaultPosition, timer / time);
        }        
	}

    public void Play()
    {
        localPosition = defaultPosition + force;
        timer = 0.0f;
    }
}
