/*
 * On Init, hides the fire, bomb, bomb indicator, info bar and menu controls, then shows the
 * tutorial screen with index 0.
 */
using UnityEngine;

public class TutorialControlStage : TutorialStage {

	public override void Init () {
		HUD hud = HUD.Find();
		hud.fireButton.gameObject.SetActiveRecursively(false);
		hud.bombButton.gameObject.SetActiveRecursively(false);
		hud.bombsIndicator.gameObject.SetActiveRecursively(false);
		hud.infoBar.gameObject.SetActiveRecursively(false);
		hud.menuButton.gameObject.SetActiveRecursively(false);
		
		HelpScreen();
	}
	
	void HelpScreen () {
		TutorialScreen tutorialScreen = TutorialScreen.Find();
		tutorialScreen.Show(0);
	}
	
}
