/*
 * Drops bombs from a limited magazine. Fire spawns the mount at point, lowers the count, then runs
 * the base Fire and Reload. Every count change is reported through onAmmoCountUpdated.
 */
using UnityEngine;

public class BombLauncher : Weapon, AmmoSupport
{
	const float NORMAL_RATIO = -0.3f;
	public Mount mount;
	public Transform point;
	public int maxBombCount;
	public int weaponId;
	public bool blocked{ get; private set; }
	public int bombCount{ get; private set; }

	public event System.Action<BombLauncher, int> onAmmoCountUpdated;
	public event System.Action<BombLauncher> onBlocked;

	public override bool ready
	{
		get
		{
			// Also requires that point's up vector has a dot product with world up above -0.3, so
			// the launcher can't drop bombs while tilted too far over.
			return (base.ready && !blocked && bombCount > 0 && Vector3.Dot(point.up, Vector3.up) > NORMAL_RATIO);
		}
	}

	void OnEnable()
	{
		Reload();
		SetAmmoCount(maxBombCount);
	}

	public override void Fire()
	{
		if(ready)
		{
			DropBomb();
			SetAmmoCount(bombCount - 1);
			base.Fire();
			Reload();
		}
	}
	
	public void DropBomb()
	{
		mount.Instantiate(point.position, point.rotation, weaponId);
	}

	public void ReloadAmmo()
	{
		SetAmmoCount(maxBombCount);
	}
	
	public void Block(bool value)
	{
		if (onBlocked != null)
			onBlocked(this);
		blocked = value;
	}

	void SetAmmoCount(int count)
	{
		bombCount = count;
		if(onAmmoCountUpdated != null)
			onAmmoCountUpdated(this, count);
	}
}
