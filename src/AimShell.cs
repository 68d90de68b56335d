/*
 * Fires a shell along an arc to a given target point. Instantiate takes an object from
 * SceneResources.Pop, sets its weaponId and calls Aim before activating it. Aim builds a quadratic
 * Bezier from the current position, through a raised midpoint, to the target, and Moving steps
 * along that curve over time. The flight ends in Explosion, either when time runs out or on a
 * trigger contact; Explosion damages every differently tagged Hitable within splashRange, spawns
 * the effect, removes the trail and calls Remove.
 */
using UnityEngine;

public class AimShell : Mount
{
	const float MIDDLE = 0.5f;
	public Trail trailPrefab;
	public Vector3 height = Vector3.up;
	public float splashRange = 1f;
	public Effect explosionEffect;
	
	Trail trail;
	Landscape landscape;
	
	QuadBez quadBez = new QuadBez();
	float timer;
	float time;
	
	
	public void Instantiate(Vector3 position, Quaternion rotation, Vector3 aimPoint, int weaponId = 0)
	{
		GameObject go = SceneResources.Pop(gameObject, position, rotation);
		AimShell shell = go.GetComponent<AimShell>();
		shell.weaponId = weaponId;
		shell.Aim(aimPoint);
		// Activation comes after Aim, so the curve, timer and trail are already set when the
		// object goes live.
		go.gameObject.SetActiveRecursively(true);
	}
	
	public void Aim(Vector3 point)
	{
		quadBez.point0 = position;
		// The control point is the midpoint of start and target, raised by height; start (0,0,0),
		// target (10,0,0) and height (0,1,0) give (5,1,0).
		quadBez.point1 = Utils.Vector3Lerp(position, point, MIDDLE) + height;
		quadBez.point2 = point;
		// Flight time depends only on range / speed, not on the distance to point; range 20 and
		// speed 10 give 2 seconds.
		time = range / speed;
		timer = 0f;
		trail = trailPrefab.Instantiate(goTransform);
	}
	
	protected override void Moving(float deltaTime)
	{
		if((timer += deltaTime) < time)
		{
			float weight = timer / time;
			position = quadBez.Interp(weight);
			// Facing follows the curve's tangent, so the shell points along its path.
			forward = quadBez.Velocity(weight);
		}
		else
		{	Explosion();			
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(gameObject.active)
		{
			GameObject go = other.gameObject;
			if(go.layer == HITABLE)
			{
				if(go.tag != tag)
					Explosion();
			}
			else
				Explosion();
		}
	}
	
	public void Explosion()
	{
		Collider[] others = Physics.OverlapSphere(position, splashRange, 1024);
		foreach(Collider other in others)
		{
			if(other.tag != tag)
			{
				Hitable hitable = (Hitable)other.GetComponent(typeof(Hitable));
				if(hitable != null)
				{
					Collide(hitable, position);
				}
			}
		}
		if(explosionEffect != null)
			explosionEffect.Instantiate(position, rotation);
		trail.RemoveEffect();
		Remove();
	}
}
