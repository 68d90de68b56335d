/*
 * Pause menu shown as a UIStatesController state. Game.pause is set while it appears and cleared
 * when it disappears. Its buttons restart the level, open the campaign screen or go back, and an
 * Escape press-and-release also goes back.
 */
using UnityEngine;

public class PauseMenu : UIController
{
	private const string TAG = "PauseMenu";
	
	public UIButton missionsButton;
	public UIButton resumeButton;
	public UIButton restartButton;
	public UIText title;
	
	bool isFocused;
	
	public static PauseMenu Find() {
		GameObject g = GameObject.FindWithTag(TAG);
		return g != null ? g.GetComponent<PauseMenu>() : null;
	}
	
	void Start() {
		restartButton.onClicked += a => Game.RestartLevel();
		missionsButton.onClicked += a => Game.LoadCampaignScreen();
		resumeButton.onClicked += a => Back();
	}
	
	public void Show() {
		UIStatesController s = rootControler as UIStatesController;
		s.Show(TAG);
	}
	
	public void Back() {
		UIStatesController s = rootControler as UIStatesController;
		s.Back();
	}
	
	public void SetTitle(string value) {
		title.text = value;
	}
	
	public override void ViewWillAppear ()
	{
		Game.pause = true;
	}

	public override void ViewDidDisappear ()
	{
		Game.pause = false;
	}

    /// <summary>
    /// Also clears the pause when the component is disabled, not only through the disappear
    /// callback.
    /// </summary>
    void OnDisable()
	{
        Game.pause = false;
	}
	
	void Update() {
		if (show) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				isFocused = true;
			}
			
			if (isFocused && Input.GetKeyUp(KeyCode.Escape)) {
				isFocused = false;
				Back();
			}
		}
	}
}
