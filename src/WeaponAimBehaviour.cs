/*
 * Default aim behaviour: always aimed, with Aim and Reset doing nothing until a subclass overrides
 * them.
 */
using UnityEngine;

public class WeaponAimBehaviour : AObject
{
	public virtual bool aim
	{
		get
		{
			return true;
		}
	}
	
	public virtual void Aim(Vector3 vector){}
	public virtual void Reset(){}
	
}
