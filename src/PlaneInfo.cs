/*
 * Drives the HUD readouts for the player's plane. The health bar and low-health alarm follow armor
 * events, and the bomb count follows the launcher's ammo event. The overheat bar and its alarm are
 * updated by polling the machine gun every physics step. OnUnitSet wires a new plane through
 * RegisterUnit, and destruction unhooks the armor, destruction and ammo handlers.
 */
using UnityEngine;

public class PlaneInfo : PlayerListener
{
	public MachineGun machineGun;

	public BombLauncher bombLauncher;

	public UIProgressBar healthBar;

	public UIProgressBar overheatBar;

	public UICountIndicator bombsIndicator;

	public UIAnimationClip lowHealthAnimation;

	public UIAnimationClip overheatAnimation;

	public float alarmRate = 0.25f;

	private float overheat;

	/// <summary>
	/// When a HUD exists, its widgets replace the inspector references.
	/// </summary>
	void Start() {
		HUD hud = HUD.Find();

		if(hud != null) {
			healthBar = hud.healthBar;
			overheatBar = hud.overheatBar;
			bombsIndicator = hud.bombsIndicator;
			lowHealthAnimation = hud.lowHealthAnimation;
			overheatAnimation = hud.overheatAnimation;
		}
	}

	void FixedUpdate() {
		// Skips the update unless overheat changed since the last step.
		if(machineGun != null &&
		   overheat != machineGun.overheat) {
			overheat = machineGun.overheat;

			overheatBar.progress = overheat;

			// With alarmRate 0.25, the overheat alarm plays above 0.75.
			if(overheat > (1f - alarmRate)) {
				if(!overheatAnimation.isPlaying)
					overheatAnimation.Play();
			}
			else if(overheatAnimation.isPlaying)
				overheatAnimation.Stop();
		}
	}

	public override void OnUnitSet(Airplane plane) {
		if(plane != null) {
			machineGun = plane.machineGun;
			healthBar.progress = plane.armorRate;
			overheat = machineGun.overheat;
			overheatBar.progress = overheat;

			lowHealthAnimation.Stop();
			overheatAnimation.Stop();

			RegisterUnit(plane);

			bombLauncher = plane.bombLauncher;

			if(bombLauncher != null) {
				bombLauncher.onAmmoCountUpdated += OnAmmoCountUpdated;
				bombsIndicator.SetCount(bombLauncher.bombCount);
			}
		}
	}

	void OnAmmoCountUpdated(BombLauncher bombLauncher, int count) {
		bombsIndicator.SetCount(count);
	}

	void RegisterUnit(Target unit) {
		unit.armor.onUpdated += OnArmorUpdated;
		unit.onDestroyed += OnUnitDestroyed;
	}

	void UnregisterUnit(Target unit) {
		unit.armor.onUpdated -= OnArmorUpdated;
		unit.onDestroyed -= OnUnitDestroyed;
	}

	void OnArmorUpdated(Armor armor) {
		healthBar.progress = armor.rate;

		// The same rate is used from the other end: the health alarm plays below 0.25 armor.
		if(armor.rate < alarmRate) {
			if(!lowHealthAnimation.isPlaying)
				lowHealthAnimation.Play();
		}
		else if(lowHealthAnimation.isPlaying)
			lowHealthAnimation.Stop();
	}

	void OnUnitDestroyed(Target unit) {
		UnregisterUnit(unit);

		if(bombLauncher != null) {
			bombLauncher.onAmmoCountUpdated -= OnAmmoCountUpdated;
		}
	}
}
