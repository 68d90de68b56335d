/*
 * Idle motion for a plane that runs every frame regardless of Play: a sine bob around the starting
 * height plus a rocking rotation.
 */
using UnityEngine;

public class PlaneModelIdleAnimation : PlaneModelAnimation
{
	public float speed = 1f;
	public float scale = 1f;
	public float rotateAngle = 10f;
	public float rotateSpeed = 1f;
	
	public Vector3 rotateDirection;
	
	float timer;
	
	float top;
	float bottom;
	
	float defaulHeight;
	
	void Start ()
	{
		defaulHeight = plane.localPosition.y;
	}
	
	void Update ()
	{
		Vector3 p = plane.localPosition;
		
		timer += Time.deltaTime * speed;
		
		p.y = defaulHeight + Mathf.Sin(timer) * scale;
		
		plane.localPosition = p;
		
		// PingPong spans 0 to rotateAngle, so a value of 10 rocks from -5 to 5 degrees, scaled per
		// axis by rotateDirection.
		float angle = -rotateAngle / 2f + Mathf.PingPong(Time.time * rotateSpeed, rotateAngle);
		plane.localRotation = Quaternion.Euler(rotateDirection * angle);
		
	}
}
