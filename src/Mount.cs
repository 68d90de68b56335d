/*
 * Spawns pooled copies of this object through SceneResources, each tagged with a weapon id. Remove
 * returns a copy to the pool, and Collide forwards hits to a MountCollision along with that id.
 * Subclasses override Moving for per-frame motion.
 */
using UnityEngine;

public class Mount : AObject
{
	protected const int HITABLE = 10;
	protected const int MOUNT = 11;
	
	public int weaponId;
	public MountCollision collision;
	public float range = 10;
	public float speed = 5;
	
	protected virtual void Moving(float deltaTime)
	{
	}
	
	private void Update()
	{
		Moving(Time.deltaTime);
	}
	
	/// <summary>
	/// The pooled copy is changed here, not this instance, and its weaponId is set before
	/// activation.
	/// </summary>
	public void Instantiate(Vector3 position, Quaternion rotation, int weaponId = 0)
	{
		var go = SceneResources.Pop(gameObject, position, rotation);
		var mount = go.GetComponent<Mount>();
		mount.weaponId = weaponId;
		go.SetActiveRecursively(true);
	}
	
	public void Remove()
	{
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}
	
	public void Collide(Hitable hitable, Vector3 point)
	{
		if (collision != null)
		{
			collision.Collide(hitable, point, weaponId);
		}
	}
}
