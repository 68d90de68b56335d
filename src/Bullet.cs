/*
 * Straight-line projectile. On enable it resets distance, scatters its direction vertically and
 * attaches a trail. Once travelled distance exceeds range it is removed without an effect. Trigger
 * contact with a differently tagged Hitable damages it and plays collisionEffect.
 */
using UnityEngine;

public class Bullet : Mount
{
	public float scatter = 0.1f;
	public Effect collisionEffect;
	public Trail trailPrefab;
	
	float distance;
	Trail trail;

	void OnEnable()
	{
		distance = 0;
		// Only the y part of forward is perturbed; scatter 0.1 adds a random value in [-0.1, 0.1].
		forward += Vector3.up * Random.Range(-scatter, scatter);
		trail = trailPrefab.Instantiate(goTransform);
	}
	
	protected override void Moving(float deltaTime)
	{
		float moveDistance = deltaTime * speed;
		if((distance += moveDistance) > range)
		{
			Scorch();
		}
		else
		{
			position += forward * moveDistance;			
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
			GameObject go = other.gameObject;
			if(go.layer == HITABLE)
			{
				if(go.tag != tag)
				{
					Hitable hitable = (Hitable)go.GetComponent(typeof(Hitable));
					if(hitable != null)
					{
						Collide(hitable, position);
					}
					Explosion();
				}
			}
			else
				Explosion();
	}
	
	void Scorch()
	{
		trail.RemoveEffect();
		Remove();
	}

	void Explosion()
	{
		if(collisionEffect != null)
			collisionEffect.Instantiate(position, rotation);
		trail.RemoveEffect();
		Remove();
	}
}
