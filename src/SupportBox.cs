using System;
using UnityEngine;

/// <summary>
/// Supply box of a transportation mission: a plane of the box's tag picks it up by flying into it,
/// carries it hanging below and delivers it on reaching destinationPoint. Fire of the other side
/// blows it up, and so does the loss of the carrying plane.
/// </summary>
public class SupportBox : Target {
	/// <summary>
	/// Where the box is to be carried; the warehouse sets it on spawn.
	/// </summary>
	[HideInInspector]
	public Transform destinationPoint;
	public Vector3 carryOffset = Vector3.down;
	public float deliveryRange = 2f;
	public Effect explosionEffect;
	public BoxFalldownAnimation falldownAnimation;

	public event Action<SupportBox> onDelivered;
	public event Action<SupportBox> onExploded;

	/// <summary>
	/// The carrying plane, null while the box waits to be picked up.
	/// </summary>
	public Airplane airplane { get; private set; }

	/// <summary>
	/// Called on the prefab: takes a pooled copy and initializes that copy.
	/// </summary>
	public SupportBox Instantiate(Vector3 position, Quaternion rotation) {
		GameObject go = SceneResources.Pop(gameObject, position, rotation);
		SupportBox box = go.GetComponent<SupportBox>();
		box.Init(position, rotation);
		return box;
	}

	public void Init(Vector3 position, Quaternion rotation) {
		airplane = null;
		gameObject.SetActiveRecursively(true);
	}

	/// <summary>
	/// Only a plane with the box's own tag takes it, and only while nobody carries it.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (airplane == null) {
			Airplane plane = other.GetComponent<Airplane>();
			if (plane != null && plane.tag == tag) {
				PickUp(plane);
			}
		}
	}

	void LateUpdate() {
		if (airplane != null) {
			position = airplane.position + carryOffset;
			if (Utils.IsDistanceLow(position, destinationPoint.position, deliveryRange)) {
				Deliver();
			}
		}
	}

	void PickUp(Airplane plane) {
		airplane = plane;
		airplane.onDestroyed += OnAirplaneDestroyed;
		SoundManager.PlayBoxSound();
	}

	void ReleaseAirplane() {
		if (airplane != null) {
			airplane.onDestroyed -= OnAirplaneDestroyed;
			airplane = null;
		}
	}

	/// <summary>
	/// The box goes down with its plane.
	/// </summary>
	void OnAirplaneDestroyed(Target target) {
		Explode();
	}

	/// <summary>
	/// Drops the box onto the destination and returns it to the pool; listeners are told first.
	/// </summary>
	void Deliver() {
		ReleaseAirplane();
		if (falldownAnimation != null) {
			falldownAnimation.Instantiate(position, rotation);
		}
		if (onDelivered != null) {
			onDelivered(this);
		}
		Remove();
	}

	public override void Hit(Damage damage, Vector3 point) {
		if (armor.Apply(damage)) {
			base.Hit(damage, point);
			if (armorRate <= 0f) {
				Explode();
			}
		}
	}

	public void Explode() {
		ReleaseAirplane();
		if (onExploded != null) {
			onExploded(this);
		}
		if (explosionEffect != null) {
			explosionEffect.Instantiate(position, rotation);
		}
		Destroy();
	}

	/// <summary>
	/// Destroying a box also returns it to the pool.
	/// </summary>
	public override void Destroy() {
		base.Destroy();
		Remove();
	}

	public void Remove() {
		armor.ResetInjury();
		gameObject.SetActiveRecursively(false);
		SceneResources.Push(gameObject);
	}
}
