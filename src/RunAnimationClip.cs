/*
 * While playing, swings the right and left transforms in opposite phase between two directions,
 * tilted by ±angle about x from the starting forward. Play and Stop toggle the flag, and enabling
 * clears it.
 */
using UnityEngine;

public class RunAnimationClip : UnitAnimationClip
{
	public Transform right;
	public Transform left;
	Vector3 vectorRight;
	Vector3 vectorLeft;
	public bool isPlaying = false;
	public float angle = 15f;
	public float speed = 1f;
	
	void Start()
	{
		vectorRight = Quaternion.Euler(Vector3.right * angle) * forward;
		vectorLeft  = Quaternion.Euler(Vector3.left  * angle) * forward;
	}
	
	void OnEnable()
	{
		isPlaying = false;
	}
	
	void FixedUpdate()
	{
		if(isPlaying)
		{
			// PingPong runs 0→1→0, so speed 1 gives a full swing each second and a round trip
			// every 2 seconds.
			float value = Mathf.PingPong(Time.time * speed, 1f);
			right.forward = Vector3.Slerp(vectorLeft,  vectorRight, value);
			left.forward  = Vector3.Slerp(vectorRight, vectorLeft,  value);
		}
	}
	
	public override void Play()
	{
		isPlaying = true;
	}

	public override void Stop()
	{
		isPlaying = false;
	}
}
