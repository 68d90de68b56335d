/*
 * Spawns a repair kit and shows the tutorial screen. The stage completes when the kit is removed,
 * while losing the plane only hides the screen.
 */
using UnityEngine;

public class TutorialRepairStage : TutorialStage {
	
	private const float DELAY = 1;
	
	public Bonus		repairKitPrefab;
	public Transform	spawnPoint;
	
	private TutorialScreen tutorialScreen;
	private Airplane airplane;
	
	public override void Init () {
		Bonus bonus = repairKitPrefab.Instantiate(spawnPoint.position, spawnPoint.rotation);
		bonus.onRemoved += OnBonusRemoved;
		
		tutorialScreen = TutorialScreen.Find();
		tutorialScreen.Show(2);
		
		Player player = Player.Find();
		airplane = player.plane;
		if(airplane != null) {
			airplane.onDestroyed += OnAirplaneDestroyed;
		}
	}
	
	void OnAirplaneDestroyed (Target plane) {
		airplane.onDestroyed -= OnAirplaneDestroyed;
		tutorialScreen.Hide();
	}
	
	/// <summary>
	/// Detaches from the plane first, so its later destruction does not reach this stage after it
	/// has finished.
	/// </summary>
	void OnBonusRemoved (Bonus bonus) {
		if(airplane != null) {
			airplane.onDestroyed -= OnAirplaneDestroyed;
		}
		
		tutorialScreen.Hide();
		Complete();
	}
}
