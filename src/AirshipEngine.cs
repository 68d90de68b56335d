using UnityEngine;

public class AirshipEngine : Target
{
	public Airship airship;
	public UnitView view;
	public DamageConfigurator damageConfigurator;
	public Collider engineCollider;

	private void OnEnable()
	{
		// Registered under the airship's tag, so the engine joins the airship's side, again on
		// each enable, as the pooled airship comes back.
		Fraction fraction = Fraction.Find(airship.tag);
		if(fraction != null) {
			fraction.AddUnit(this);
		}
	}

	public override void Hit(Damage damage, Vector3 point)
	{
		if(armor.Apply(damage)) {
			base.Hit(damage, point);
			if(armorRate <= 0) {
				Explose();
			}
		}
	}

    public void Explose()
    {
        // Losing an engine damages the airship. The collider is then disabled so no further hits
        // land.
        airship.Hit(damageConfigurator.damage, position);
        engineCollider.enabled = false;
        if (view != null)
        {
            view.Explode();
            view.show = false;
        }
        Destroy();
        enabled = false;
    }

    /// <summary>
    /// The pooled airship comes back with this engine whole: armor, collider, view and component.
    /// </summary>
    public void Init()
    {
        armor.ResetInjury();
        engineCollider.enabled = true;
        if (view != null)
        {
            view.show = true;
        }
        enabled = true;
    }
}
