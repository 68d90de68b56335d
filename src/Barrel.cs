/*
 * Barrel takes damage through its armor and, once the armor is used up, destroys itself and goes
 * back to the scene pool. Instantiate then draws it out again.
 */
using UnityEngine;

public class Barrel : Target
{
	public UnitAnimationClip explodeAnimation;


	public override void Hit(Damage damage, Vector3 point)
	{
		if(armor.Apply(damage)) {
			base.Hit(damage, point);
			if(armorRate <= 0) {
				Explode();
			}
		}
	}
	public void Explode()
	{
		Destroy();
		if(explodeAnimation != null) {
			explodeAnimation.Play();
		}

	}

	public virtual Barrel Instantiate(Vector3 position, Quaternion rotation)
	{
		GameObject go = SceneResources.Pop(gameObject, position, rotation);
		go.SetActiveRecursively(true);
		return go.GetComponent<Barrel>();
	}

	public void Remove()
	{
		armor.ResetInjury();
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}

	/// <summary>
	/// Destroying also resets the armor and pushes the object into the pool, so the next
	/// Instantiate gets an unhurt barrel.
	/// </summary>
	public override void Destroy()
	{
		base.Destroy();
		Remove();
	}
}
