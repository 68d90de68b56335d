/*
 * Repairs and rearms the player's airplane near this object. After registering with Player, it
 * accepts only planes with a matching tag. Each fixed step counts the cooldown down. At zero, a
 * plane within range has its injury reset and, if short, its bombs reloaded, and the cooldown
 * restarts.
 */
using UnityEngine;

public class PlayerSupport : PlayerListener
{
	public float range;
	public float cooldown;

	const float OFFSET = 2;

	public event System.Action < Airplane > onAirplaneSet;

	Airplane playerPlane;
	BombLauncher bombLauncher;
	float timer;

	void Start()
	{
		var player = Player.Find();
		if (player != null)
		{
			player.AddListener(this);
		}
	}

	void FixedUpdate()
	{
		if (playerPlane != null)
		{
			// The timer restarts only after a service, so a plane arriving later is served at
			// once.
			if (timer > 0)
			{
				timer -= Time.deltaTime;
			}
			else
			{
				if (position.IsDistanceLow(playerPlane.position, range))
				{
					playerPlane.armor.ResetInjury();
					var bombLauncher = playerPlane.bombLauncher;

					if (bombLauncher.bombCount < bombLauncher.maxBombCount)
					{
						bombLauncher.ReloadAmmo();
						GameMessenger.Message("Reloaded", position + Vector3.up * OFFSET);
					}
					timer = cooldown;
				}
			}
		}
	}

	public override void OnUnitSet(Airplane plane)
	{
		if (plane != null && plane.tag == tag)
		{
			playerPlane = plane;
		}
		else
		{
			// A null plane or one with another tag stops service.
			playerPlane = null;
		}
		if (onAirplaneSet != null)
		{
			// Subscribers get the plane even when it was rejected.
			onAirplaneSet(plane);
		}
	}

	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position, range);
	}
}
