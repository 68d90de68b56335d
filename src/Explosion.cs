/*
 * Deals splash damage once when enabled: every collider within splashRange in layer mask 1024 that
 * has a different tag and a Hitable gets Collide at the center.
 */
using UnityEngine;

public class Explosion : Mount
{
	public float splashRange = 1.5f;
	
	void OnEnable()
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
	}
}
