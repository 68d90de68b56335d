using UnityEngine;

/// <summary>
/// Multiplayer game type menu that loads the server scene.
/// </summary>
public class StartGame : UIController {
    public UIButton deathmatchButton;
    public UIButton assaultButton;
    public UIButton backButton;

    public string serverSceneName = "Server";

	// Use this for initialization
	void Start () {
        deathmatchButton.onClicked += (button) =>
        {
            // Scenario 0 for deathmatch and 1 for assault, set before the scene loads so it can
            // read them.
            MultiplayerScenarioLoader.multiplayerScenario = 0;
            Application.LoadLevel(serverSceneName);
        };

        assaultButton.onClicked += (button) =>
        {
            MultiplayerScenarioLoader.multiplayerScenario = 1;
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

        root.Show("StartGame");
    }
}
