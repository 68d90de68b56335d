/*
 * Unit that forwards movement and aiming commands to its components. Fire fires only when the
 * weapon is both aimed and ready, then plays the view's fire clip. Hit applies armor damage, and
 * at zero rate Explode raises onDestroyed and calls Remove, which stops movement, resets injury,
 * deactivates and pushes the object to SceneResources. Movement state changes drive the view's
 * move and stop clips.
 */
using UnityEngine;

public class Unit : Target
{
	public Movement movement;
	public Weapon weapon;
	public UnitView view;
	
	void Start () {
		RegisterMovement();
	}
	
	public virtual Unit Instantiate(Vector3 position, Quaternion rotation)
	{
		GameObject go = SceneResources.Pop(gameObject, position, rotation);
		Unit unit = go.GetComponent<Unit>();
		unit.Init(position, rotation);
		return unit;
	}
	
	public virtual void Init(Vector3 position, Quaternion rotation)
	{
		gameObject.SetActiveRecursively(true);
	}
	public virtual void Move(Vector3 direction)
	{
		movement.Move(direction);
	}
	public virtual void Stop()
	{
		movement.Stop();
	}
	
	public virtual void Aim(Vector3 vector)
	{
		weapon.Aim(vector);
	}
	
	public virtual void ResetAim()
	{
		weapon.Reset();
	}
	
	public virtual void Fire()
	{
		if(weapon.aim && weapon.ready)
		{
			weapon.Fire();
			if(view != null)
				view.Fire();
		}
	}
	
	public virtual void Remove()
	{
		movement.Stop();
		// With injury reset to 0, rate reads 1 the next time this object is activated.
		armor.ResetInjury();
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}
	
	public virtual void Explode()
	{
		// Destroy already runs Remove, so the object is deactivated before the explode clip plays.
		Destroy();
		if(view != null)
			view.Explode();
	}
	
	public override void Destroy()
	{
		base.Destroy();
		Remove();
	}
	
	public override void Hit(Damage damage, Vector3 point)
	{
		// onHit is raised only when armor accepts the damage; refused hits, because of zero damage
		// for this armor type or armor already used up, are silent.
		if(armor.Apply(damage))
		{
			base.Hit(damage, point);
			if(armorRate <= 0f)
			{
				Explode();
			}
		}
	}
	
	protected void RegisterMovement()
	{
		movement.onStateChanged += OnMovementStateChanged;
	}

	void OnMovementStateChanged (Movement.State state) {
		switch(state)
		{
		case Movement.State.Move:
			if(view != null)
				view.Move();
			break;
		case Movement.State.Stop:
			if(view != null)
				view.Stop();
			break;
		}
	}
}
