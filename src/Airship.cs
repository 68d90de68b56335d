/*
 * Pooled airship target with indexed weapons and a bomb launcher. Init reactivates the object and
 * re-initializes each AirshipEngine beneath it. As with airplanes, damage runs Hit → Explode →
 * Destroy → Remove, back into SceneResources.
 */
using UnityEngine;

public class Airship : Target {
	public Weapon[] weapons;
	public BombLauncher bombLauncher;
	public Movement movement;
	public UnitView view;
	
	public Airship Instantiate (Vector3 position, Quaternion rotation) {
		GameObject clone = SceneResources.Pop (gameObject, position, rotation);	
		Airship airshipTarget = clone.GetComponent<Airship> ();
		airshipTarget.Init (position, rotation);
		return airshipTarget;
	}

	public void Init (Vector3 position, Quaternion rotation) {
		gameObject.SetActiveRecursively (true);
		foreach (AirshipEngine engine in GetComponentsInChildren<AirshipEngine> ()) {
			engine.Init ();
		}
	}
	
	public virtual void DropBomb () {
		if (bombLauncher.ready) {
			bombLauncher.Fire ();
		}
	}

	public void Aim (int weaponIndex, Vector3 vector) {
		// weaponIndex must lie between 0 and weapons.Length - 1.
		weapons[weaponIndex].Aim (vector);
	}
	
	public void Fire (int weaponIndex) {
		Weapon weapon = weapons[weaponIndex];
		
		// A weapon fires only once it has been aimed and is ready, and only then does the view
		// flash.
		if (weapon.aim && weapon.ready) {
			weapon.Fire ();
			if (view != null) { view.Fire (); }
		}
	}
	
	public void ResetAim (int weaponIndex) {
		weapons[weaponIndex].Reset ();
	}
	
	public virtual void Remove () {
		movement.Stop ();
		armor.ResetInjury ();
		
		gameObject.SetActiveRecursively (false);
		SceneResources.Push (gameObject);
	}

	public virtual void Explode () {
		Destroy ();
		if (view != null) { view.Explode (); }
	}	
	
	public override void Destroy () {
		base.Destroy ();
		Remove ();
	}
	
	public override void Hit (Damage damage, Vector3 point) {
		if (armor.Apply (damage)) {
			base.Hit (damage, point);
			if (armorRate <= 0f) { Explode (); }	
		}
	}
}
