/*
 * Pooled airplane target: Instantiate takes a clone from SceneResources and initializes it.
 * Moving, firing and bombing are handed to components. Damage runs Hit → Explode → Destroy →
 * Remove, which stops movement, clears injury, deactivates the object and pushes it back to the
 * pool. The view is optional, so each view call is null-checked.
 */
using UnityEngine;

public class Airplane : Target {
	public PlaneMovementExt movement;
	public MachineGun machineGun;
	public BombLauncher bombLauncher;
	public UnitView view;
	
	public virtual Airplane Instantiate (Vector3 position, Quaternion rotation) {
		GameObject clone = SceneResources.Pop (gameObject, position, rotation);	
		Airplane airplaneTarget = clone.GetComponent<Airplane> ();
		airplaneTarget.Init (position, rotation);
		return airplaneTarget;
	}

	public virtual void Init (Vector3 position, Quaternion rotation) {
		gameObject.SetActiveRecursively (true);
	}
	
	public virtual void Move (Vector3 direction) {
		movement.Move (direction);
	}
	
	public virtual void Fire () {
		if (machineGun.ready) {
			machineGun.Fire ();
			if (view != null) { view.Fire (); }
		}
	}

	public virtual void DropBomb () {
		if (bombLauncher.ready) {
			bombLauncher.Fire ();
		}
	}
	
	public override void Hit (Damage damage, Vector3 point) {
		// Only damage that the armor accepts counts, and the explosion follows once armorRate is
		// zero or below.
		if (armor.Apply (damage)) {
			base.Hit (damage, point);
			if (armorRate <= 0f) { Explode (); }
		}
	}

	public virtual void Explode () {
		Destroy ();
		if (view != null) { view.Explode (); }
	}

	public override void Destroy () {
		base.Destroy ();
		Remove ();
	}

	public virtual void Remove () {
		movement.Stop ();
		armor.ResetInjury ();
		gameObject.SetActiveRecursively (false);
		SceneResources.Push (gameObject);
	}
}
