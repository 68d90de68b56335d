using UnityEngine;

/// <summary>
/// A fixed target such as a building or a big gun. It is hit through its armor, explodes when the
/// armor is gone, and stays in the scene deactivated.
/// </summary>
public class Structure : Target {
	public UnitView view;
	/// <summary>
	/// Joins the fraction of its tag when it starts.
	/// </summary>
	public bool addToFraction = true;

	public override void Hit(Damage damage, Vector3 point) {
		if (armor.Apply(damage)) {
			base.Hit(damage, point);
			if (armorRate <= 0f) {
				Explode();
			}
		}
	}

	public virtual void Explode() {
		Destroy();
		if (view != null) {
			view.Explode();
		}
	}

	/// <summary>
	/// onDestroyed is raised while the object is still active.
	/// </summary>
	public override void Destroy() {
		base.Destroy();
		gameObject.SetActiveRecursively(false);
	}
}
