/*
 * Walks through movement and firing against a spawned barrel. Move hides the combat controls and
 * animates the up and down buttons. FixedUpdate switches to Fire once Utils.IsDistanceLow reports
 * the plane near the barrel with a limit of 24, and destroying the barrel completes the stage. If
 * the plane disappears first, the stage moves to Finish.
 */
using UnityEngine;

public class TuturialTargetStage : TutorialStage {
	
	public enum Stage {
		Move,
		Fire,
		Finish,
	}
	
	public GameObject	barrelPrefab;
	public Transform	spawnPoint;
	
	private TutorialScreen tutorialScreen;
	private Player player;
	private Target	target;
	private Stage stage;
	
	public override void Init () {
		GameObject barrelObject = Instantiate(barrelPrefab, spawnPoint.position, spawnPoint.rotation) as GameObject;
		target = barrelObject.GetComponent<Target>();
		target.onDestroyed += OnTargetDestroyed;

		player = Player.Find();
		tutorialScreen = TutorialScreen.Find();
		
		MoveStage();
	}
	
	/// <summary>
	/// The stage check keeps FireStage from running more than once, since its button subscription
	/// and screen change would otherwise repeat on every physics step.
	/// </summary>
	void FixedUpdate () {
		if(player != null) {
			Airplane airplane = player.plane;
			if(airplane != null) {
				if(stage == Stage.Move && target != null && Utils.IsDistanceLow(target.position, airplane.position, 24.0f)) {
					FireStage();
				}
			}
			else if(stage != Stage.Finish) {
				FinishStage();
			}
		}
	}
	
	/// <summary>
	/// When a plane exists, destroying the barrel deals 5 damage to it at the barrel's position
	/// before the stage completes.
	/// </summary>
	void OnTargetDestroyed (Target target) {
		target.onDestroyed -= OnTargetDestroyed;
		if(player != null && player.plane != null) {
			player.plane.Hit(new Damage(5), target.position);
		}
		Complete();
	}
	
	void MoveStage () {
		stage = Stage.Move;
		
		HUD hud = HUD.Find();
		hud.fireButton.gameObject.SetActiveRecursively(false);
		hud.bombButton.gameObject.SetActiveRecursively(false);
		hud.bombsIndicator.gameObject.SetActiveRecursively(false);
		
		hud.infoBar.gameObject.SetActiveRecursively(false);
		
		hud.upButton.onPressed += OnUpButtonPressed;
		hud.downButton.onPressed += OnDownButtonPressed;
		
		tutorialScreen.Show(0);
		tutorialScreen.buttonUpAnimation.Play();
		tutorialScreen.buttonDownAnimation.Play();
	}
	
	/// <summary>
	/// Each arrow hint stops independently on its own button's first press.
	/// </summary>
	void OnDownButtonPressed (UIRepeatButton button) {
		button.onPressed -= OnDownButtonPressed;
		tutorialScreen.buttonDownAnimation.Stop();
	}
	
	void OnUpButtonPressed (UIRepeatButton button) {
		button.onPressed -= OnUpButtonPressed;
		tutorialScreen.buttonUpAnimation.Stop();
	}
	
	void FireStage () {
		stage = Stage.Fire;
		
		HUD hud = HUD.Find();
		hud.fireButton.gameObject.SetActiveRecursively(true);
		hud.infoBar.gameObject.SetActiveRecursively(true);
		
		hud.fireButton.onPressed += OnFireButtonPressed;
		
		tutorialScreen.Show(1);
		tutorialScreen.buttonFireAnimation.Play();
	}
	
	void OnFireButtonPressed (UIRepeatButton button) {
		button.onPressed -= OnFireButtonPressed;
		tutorialScreen.buttonFireAnimation.Stop();
	}
	void FinishStage () {
		stage = Stage.Finish;
		tutorialScreen.Hide();
	}
}
