/*
 * Main menu that wires its buttons to the campaign, multiplayer and achievements screens and quits
 * on an Escape press-and-release. It keeps the multiplayer button enabled only while the device
 * reports local-area reachability. A one-shot PlayerPrefs flag can open the campaign screen at
 * startup, and the campaign button blinks while no mission is completed.
 */
using UnityEngine;

public class MainMenu : UIController {
	/// <summary>
	/// Reachability poll interval, counted in FixedUpdate steps.
	/// </summary>
	private const int DELAY = 10;
	
	private const string SHOW_CAMPAIGN_KEY = "ShowCampaignAtStart";
	private const string CAMPAIGN_VISITED_KEY = "CampaignVisited";
	
	public UIButton campaignButton;
	public UIButton multiplayerButton;	
	public UIButton achievementButton;
	public UIButton gameCenterButton;
	public UIButton moreGamesButton;
	
	public CampaignScreen campaignScreen;
	public MultiplayerScreen multiplayerScreen;
	public AchievementsScreen achievementsScreen;
	
	public UITapZone planeTapZone;
	
	int tick;
	
	bool isFocused;
	
	public string iOSMoreGamesURL = "itms-apps://itunes.com/apps/examplestudio";
	public string androidMoreGamesURL = "market://search?q=pub:Example+Studio";
	
	string moreGamesURL {
		get {return androidMoreGamesURL;}
	}
	
	/// <summary>
	/// Stored as 1 or 0; a missing key reads as false.
	/// </summary>
	public static bool showCampaignAtStart {
		get {
			return PlayerPrefs.HasKey(SHOW_CAMPAIGN_KEY) ? PlayerPrefs.GetInt(SHOW_CAMPAIGN_KEY) > 0 : false;
		}
		set {PlayerPrefs.SetInt(SHOW_CAMPAIGN_KEY, value ? 1 : 0);}
	}
	
	void Start ()
	{
		campaignButton.onClicked += a => campaignScreen.Show();		
		
		multiplayerButton.onClicked += a => multiplayerScreen.Show();
		multiplayerButton.disable = Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork;
		
		achievementButton.onClicked += a => achievementsScreen.Show();
		
		moreGamesButton.onClicked += a => Application.OpenURL(moreGamesURL);
		
		gameCenterButton.gameObject.SetActiveRecursively(false);
		gameCenterButton.disable = !Social.localUser.authenticated;
		
		// The flag is cleared before showing, so each time it is set it opens the campaign only
		// once.
		if (showCampaignAtStart) {
			showCampaignAtStart = false;
			campaignScreen.Show();
		}
		
		planeTapZone.onTap += delegate {
			SoundManager.PlayButtonClick(true);
			campaignScreen.Show();
		};
	}
	
	void FixedUpdate()
	{
		if (show) {
			// Post-increment makes the check run on ticks 0, 10, 20 and so on.
			if (tick++ % DELAY == 0) {
				bool noLocalNetwork = (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork);
				
				// Assigns only on change, so the button is not touched on every poll.
				if (multiplayerButton.disable != noLocalNetwork)
					multiplayerButton.disable = noLocalNetwork;
			}
		}
	}

	public override void ViewDidAppear ()
	{
		CampaignData campaignData = CampaignData.Find();
		if (campaignData != null && campaignData.completedMissionCount == 0)
		{
			campaignButton.view.Blink(true);
		}
	}

	void Update() {
		if (show) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				isFocused = true;
			}
			
			// Quitting needs a key-down seen while the menu is shown, followed by the key-up.
			if (isFocused && Input.GetKeyUp(KeyCode.Escape)) {
				isFocused = false;
				Application.Quit();
			}
		}
	}
}
