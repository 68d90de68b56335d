/*
 * When ready, spawns the mount at point's pose with weapon id 0, then restarts the reload.
 */
using UnityEngine;

public class Cannon : Weapon
{
	public Mount mount;
	public Transform point;
	
	void OnEnable()
	{
		Reload();
	}
	
	public override void Fire()
	{
		if(ready)
		{
			mount.Instantiate(point.position, point.rotation, 0);
			base.Fire();
			Reload();
		}
	}

}
