/*
 * Shell that arcs along its own facing. On enable it targets the point range ahead, sets that
 * point's height from the landscape, and builds a Bezier whose raised control point sits 70% of
 * the way along. It flies for range / speed seconds and explodes at the end or on contact,
 * damaging every differently tagged Hitable within splashRange.
 */
using UnityEngine;

public class Shell : Mount
{
	const float MIDDLE = 0.7f;
	public Trail trailPrefab;
	public Vector3 height = Vector3.up;
	public float splashRange = 1f;
	public Effect explosionEffect;
	
	Trail trail;
	Landscape landscape;
	
	QuadBez quadBez = new QuadBez();
	float timer;
	float time;

	void OnEnable()
	{
		if(landscape == null)
			landscape = Landscape.Find();
		
		Vector3 point = position + forward * range;
		point.y = landscape.GetHeight(point);
		quadBez.point0 = position;
		// MIDDLE 0.7 moves the peak past halfway: start (0,0,0), target (10,0,0) and height
		// (0,1,0) give (7,1,0).
		quadBez.point1 = Utils.Vector3Lerp(position, point, MIDDLE) + height;
		quadBez.point2 = point;
		time = range / speed;
		timer = 0f;
		trail = trailPrefab.Instantiate(goTransform);
	}
	
	protected override void Moving(float deltaTime)
	{
		if((timer += deltaTime) < time)
		{
			// Unlike the aimed variant, the facing isn't turned along the curve.
			position = quadBez.Interp(timer / time);
		}
		else
		{
			Explosion();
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
	
	void Explosion()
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
