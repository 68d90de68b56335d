/*
 * Base for plane animations: Play and isPlaying are inert defaults, and Finish raises onFinished
 * for overrides to call.
 */
using System;
using UnityEngine;

public class PlaneModelAnimation : MonoBehaviour
{
	public Transform plane;
	
	public event Action<PlaneModelAnimation> onFinished;
	
	public virtual bool isPlaying {
		get {return false;}
	}

	public virtual void Play(Transform target) {
	}
	
	protected virtual void Finish() {
		if (onFinished != null) onFinished(this);
	}
}
