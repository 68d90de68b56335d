/*
 * Bursts child GEPhysicsParticle objects outward from a point near this object, then moves them
 * each step under gravity, reporting activity while any particle is still moving.
 */
using UnityEngine;

public class GEPhysicsComponent : GEComponent {

	public Vector3 gravity=Vector3.down*9.8f;
	public Vector3 center=Vector3.down;
	public Interval force=new Interval(1,5);
	public float rotateAngle=180;
	public float randomRate=1;
	public bool randomDirection;

	GEPhysicsParticle[] particlesCache;

	GEPhysicsParticle[] particles
	{
		get
		{
			if (particlesCache == null) {
				particlesCache = GetComponentsInChildren<GEPhysicsParticle>();
			}
			return particlesCache;
		}
	}

	public override void ResetComponent()
	{
		Vector3 origin = position + center;
		if (randomDirection) {
			// Shifts the origin by up to one unit, varying the spread between bursts.
			origin += Random.insideUnitSphere;
		}
		for (int i=0; i<particles.Length; i++) {
			GEPhysicsParticle particle=particles[i];
			// Each burst starts from the rest pose.
			particle.ResetParticles();
			// With chance randomRate a particle is pushed straight away from the origin with a
			// strength drawn from force; otherwise its zero force keeps it still.
			particle.ApplyForce(Random.value < randomRate ? (particle.position - origin).normalized * force.random : Vector3.zero);
		}
	}

	public override bool UpdateComponent(float deltaTime)
	{
		int count = 0;
		for (int i=0; i<particles.Length; i++) {
			GEPhysicsParticle particle=particles[i];
			if (particle.UpdatePosition (deltaTime, gravity)) {
				count++;
			}
			particle.UpdateRotation(deltaTime,rotateAngle);
		}
		return count > 0;
	}

}
