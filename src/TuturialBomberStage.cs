/*
 * Teaches bombing: spawns a barracks target, reveals the bomb controls with an animated hint, and
 * watches the player's bomb launcher. The stage completes when the target is destroyed; losing the
 * plane only detaches the handlers and hides the screen.
 */
using UnityEngine;

public class TuturialBomberStage : TutorialStage {

	public RestoreKit		restoreKit;
	
	public GameObject		barrakPrefab;
	public Transform		barrakSpawnPoint;
	
	public Transform		bonusSpawnPoint;
	
	private TutorialScreen tutorialScreen;
	private Airplane airplane;
	
	public override void Init () {
		GameObject barrakObject = Instantiate(barrakPrefab, barrakSpawnPoint.position, barrakSpawnPoint.rotation) as GameObject;
		Target target = barrakObject.GetComponent<Target>();
		target.onDestroyed += OnTargetDestroyed;
		
		Player player = Player.Find();
		airplane = player.plane;
		if(airplane != null) {
			airplane.bombLauncher.onAmmoCountUpdated += OnAmmoCountUpdated;
			airplane.onDestroyed += OnAirplaneDestroyed;
		}
		
		tutorialScreen = TutorialScreen.Find();
		HelpScreen();
	}
	
	void OnAirplaneDestroyed (Target plane) {
		airplane.bombLauncher.onAmmoCountUpdated -= OnAmmoCountUpdated;
		airplane.onDestroyed -= OnAirplaneDestroyed;
		tutorialScreen.Hide();
	}
	
	/// <summary>
	/// Each time the ammo count reaches zero, a restore kit is spawned so the player can rearm
	/// before the target falls.
	/// </summary>
	void OnAmmoCountUpdated (BombLauncher bombLauncher, int count) {
		if(count == 0) {
			restoreKit.Instantiate(bonusSpawnPoint.position, bonusSpawnPoint.rotation);
		}
	}
	
	/// <summary>
	/// Detaches from the plane before completing, so no later ammo or destruction event reaches
	/// this finished stage.
	/// </summary>
	void OnTargetDestroyed (Target target) {
		target.onDestroyed -= OnTargetDestroyed;
		if(airplane != null) {
			airplane.bombLauncher.onAmmoCountUpdated -= OnAmmoCountUpdated;
			airplane.onDestroyed -= OnAirplaneDestroyed;
		}
		tutorialScreen.Hide();
		Complete();
	}
	
	void HelpScreen () {
		
		HUD hud = HUD.Find();
		hud.bombsIndicator.gameObject.SetActiveRecursively(true);
		hud.bombButton.gameObject.SetActiveRecursively(true);
		hud.bombButton.onClicked += OnbombButtonClicked;
		
		tutorialScreen.Show(3);
		tutorialScreen.buttonBombAnimation.Play();
	}
	
	/// <summary>
	/// The hint animation stops on the first press only, because the handler removes itself.
	/// </summary>
	void OnbombButtonClicked (UIButton button) {
		button.onClicked -= OnbombButtonClicked;
		tutorialScreen.buttonBombAnimation.Stop();
	}
}
