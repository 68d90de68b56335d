/*
 * Flies a plane from startPoint to endPoint. Play snaps it to the start, Update eases position and
 * rotation toward the end each frame, and Finish stops the animation once the plane is within
 * MIN_DISTANCE.
 */
using UnityEngine;

public class PlaneModelFlyAnimation : PlaneModelAnimation
{
	private const float MIN_DISTANCE = 0.1f;
	
	public Transform startPoint;
	public Transform endPoint;
	
	public float smooth = 1f;
	
	public override bool isPlaying {
		get {return playing;}
	}
	
	bool playing;
	
	float time;
	float timer;
	
	void Update ()
	{
		if (playing) {
			float deltaTime = Time.deltaTime;
			
			// Moves the fraction smooth*deltaTime of the remaining gap each frame; with smooth 1
			// at 0.02 s per frame, it covers 2% each frame.
			plane.position = Vector3.Lerp(plane.position, endPoint.position, smooth * deltaTime);
			plane.rotation = Quaternion.Slerp(plane.rotation, endPoint.rotation, smooth * deltaTime);
			
			
			if (Utils.IsDistanceLow(plane.position, endPoint.position, MIN_DISTANCE)) {
				Finish();
			}
		}
	}
	
	public override void Play(Transform target)
	{
		plane = target;
		
		plane.position = startPoint.position;
		plane.rotation = startPoint.rotation;

		playing = true;
	}
	
	protected override void Finish()
	{
		playing = false;
		base.Finish();
	}
}
