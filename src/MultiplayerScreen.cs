/*
 * Lists multiplayer scenarios set in the inspector as paged buttons. Clicking one stores its
 * scenario and game type and loads the Multiplayer scene. Locked entries are shown but disabled,
 * and slots past the end of the array are hidden.
 */
using UnityEngine;

public class MultiplayerScreen : PageDataProvider
{
    /// <summary>
    /// Serializable so entries appear in the inspector. Load sets the scenario and game type before
    /// calling LoadLevel.
    /// </summary>
    [System.Serializable]
    public class MultiplayerScenario
    {
        public string name;
        public string gameType;
        public Scenario.Multiplayer scenario;
        public bool locked;

        public void Load()
        {
            MultiplayerScenarioLoader.SetScenario(scenario);
            MultiplayerManager.SetGameType(gameType);

            Game.LoadLevel("Multiplayer");
        }
    }

    public PageController pageController;
    public MultiplayerScenario[] scenarios;

	// Use this for initialization
	void Start () {
        pageController.onElementClicked += OnElementClicked;
	}
	
    void OnElementClicked(PageController pageController, int index)
    {
        scenarios[index].Load();
    }

    public override int GetElementCount()
    {
        return scenarios.Length;
    }

    public override void SetElementWithIndex(UIElement element, int index)
    {
        UIButton button = (UIButton)element;

        if (index < scenarios.Length)
        {
            MultiplayerScenario scenario = scenarios[index];
            UIMultiplayerButtonView multiplayerButtonView = (UIMultiplayerButtonView)button.view;

            button.show = true;
            // The locked flag only disables the button; the click handler itself loads any index
            // it receives.
            button.disable = scenario.locked;
            multiplayerButtonView.title = scenario.name;
        }
        else
        {
            button.show = false;
        }
    }

    public void Show()
    {
        pageController.Show();
    }    
}
