/*
 * Works like a cannon, but the spawn position is scaled component-wise by filter; the default
 * (0,1,1) zeroes x, so a point at (3,2,5) fires from (0,2,5).
 */
using UnityEngine;

public class FixedCannon : Weapon
{
	public Mount mount;
	public Transform point;
	public Vector3 filter = new Vector3(0, 1, 1);
	
	void OnEnable()
	{
		Reload();
	}
	
	public override void Fire()
	{
		if(ready)
		{
			mount.Instantiate(Vector3.Scale(point.position, filter), point.rotation, 0);
			base.Fire();
			Reload();
		}
	}

}
