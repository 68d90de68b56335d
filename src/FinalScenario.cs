/*
 * Shows the credits when the scenario starts. It returns to the campaign screen when the credits'
 * exit button is clicked or Escape is pressed.
 */
using UnityEngine;

public class FinalScenario : MissionScenario
{
	void Start() {
		Credits credits = Credits.Find();
		credits.exitButton.onClicked += OnExitButtonClicked;
		credits.Show();
	}

	void OnExitButtonClicked(UIButton button) {
		Game.LoadCampaignScreen();
	}

	void OnApplicationPause(bool pause) {

	}

	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Game.LoadCampaignScreen();
		}
	}
}
