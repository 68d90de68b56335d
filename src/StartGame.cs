/*
 * Menu for hosting a multiplayer game. Each mode button stores its scenario as an int in
 * MultiplayerScenarioLoader and then loads the server scene, and Back returns the root controller
 * to its previous state.
 */
using UnityEngine;

public class StartGame : UIController {
    public UIButton deathmatchButton;
    public UIButton assaultButton;
    public UIButton backButton;

    public string serverSceneName = "Server";

	// Use this for initialization
	void Start () {
        deathmatchButton.onClicked += (button) =>
        {
            // Set before the scene loads, so it can read it.
            MultiplayerScenarioLoader.multiplayerScenario = (int)Scenario.Multiplayer.Deathmatch;
            Application.LoadLevel(serverSceneName);
        };

        assaultButton.onClicked += (button) =>
        {
            // Same order as deathmatch: the scenario is set first, then the server scene loads.
            MultiplayerScenarioLoader.multiplayerScenario = (int)Scenario.Multiplayer.Assault;
            Application.LoadLevel(serverSceneName);
        };

        backButton.onClicked += (button) =>
        {
            UIStatesController root = rootControler as UIStatesController;
            root.Back();
        };
	}

    public void Show()
    {
        UIStatesController root = rootControler as UIStatesController;

        // Shown by the state name "StartGame".
        root.Show("StartGame");
    }
}
