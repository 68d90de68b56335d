/*
 * Hides child GELifetimeParticle objects once each one's own random lifetime, measured from the
 * last reset, has passed, and stays active while any remain shown.
 */
using UnityEngine;

public class GELifetimeComponent :GEComponent
{	
	public Interval lifeTime;
	
	GELifetimeParticle[] particlesCache;
	
	float timer=0;

	GELifetimeParticle[] particles
	{
		get
		{
			if (particlesCache == null) {
				particlesCache = GetComponentsInChildren<GELifetimeParticle>();
			}
			return particlesCache;
		}
	}

	public override void ResetComponent()
	{
		timer = 0;
		for (int i=0; i<particles.Length; i++) {
			// Each particle draws its own duration from lifeTime and is shown again.
			particles[i].Init(lifeTime.random);
		}
	}

	public override bool UpdateComponent(float deltaTime)
	{
		timer += deltaTime;
		int count = 0;
		for (int i=0; i<particles.Length; i++) {
			if (particles[i].CheckTime(timer)){
				count++;
			}
		}
		return count > 0;
	}
}

public class GELifetimeParticle:AObject
{
	public float lifeTime;

	public bool CheckTime(float timer)
	{
		// Hides the particle the first time timer exceeds its lifeTime; after that it reports
		// inactive until Init.
		if (show) {
			if (timer > lifeTime) {
				show = false;
				return false;
			} else {
				return true;
			}
		}
		return false;
	}

	public void Init(float time)
	{
		lifeTime = time;
		show = true;
	}
}
