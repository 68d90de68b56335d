/*
 * On trigger contact, damages any differently tagged Hitable on the HITABLE layer; it doesn't call
 * Remove here, so it can hit several targets.
 */
using UnityEngine;

public class Screw : Mount
{
	void OnTriggerEnter(Collider other)
	{
		GameObject go = other.gameObject;
		if(go.layer == HITABLE && go.tag != tag)
		{
			Hitable hitable = (Hitable)go.GetComponent(typeof(Hitable));
			if(hitable != null)
			{
				Collide(hitable, position);
			}
		}
	}
}
