/*
 * Fades the shared material of all child GEColorParticle renderers from startColor to endColor
 * over time seconds after a reset, reporting itself active until the fade completes.
 */
using UnityEngine;

public class GEColorComponent:GEComponent
{	
	public float time=0.5f;
	public Color startColor=Color.white;
	public Color endColor=new Color(0.25f,0.25f,0.25f,1);

	GEPhysicsParticle[] particlesCache;
	Material materialCache;
	
	float timer = 0;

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

	Material material
	{
		get
		{
			// The first renderer's material is copied once and assigned to every color particle,
			// so one color write tints them all together.
			if (materialCache == null)
			{
				GEColorParticle[] colorParticles = GetComponentsInChildren<GEColorParticle>();
				for (int i = 0; i < colorParticles.Length; i++) {
					if (materialCache == null) {
						materialCache = Instantiate (colorParticles [i].renderer.material) as Material;
					}
					colorParticles[i].renderer.material = materialCache;
				}
			}
			return materialCache;
		}
	}

	public override void ResetComponent()
	{
		timer = 0;
		material.color = startColor;
	}

	public override bool UpdateComponent(float deltaTime)
	{
		if (timer < time)
		{
			timer += deltaTime;
			// timer/time may pass 1 on the last step; Color.Lerp clamps it to endColor.
			material.color = Color.Lerp(startColor,endColor,timer/time);
			return true;
		}
		else
		{
			return false;
		}
	}
}
