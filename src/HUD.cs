/*
 * In-game overlay holding the flight controls and status bars. Both the menu button and an Escape
 * press-and-release raise onMenuButtonClicked for a listener to act on. Show pushes the HUD state
 * through the root UIStatesController, while Hide only hides the view.
 */
using System;
using UnityEngine;

public class HUD : UIController
{
	private const string TAG = "HUD";
	
	public UIButton menuButton;
	public UIProgressBar healthBar;
	public UIProgressBar overheatBar;
	
	public UIRepeatButton upButton;
	public UIRepeatButton downButton;
	public UIRepeatButton fireButton;
	public UIButton bombButton;
	public UICountIndicator bombsIndicator;
	
	public InfoBar infoBar;
	
	public UIAnimationClip lowHealthAnimation;
	public UIAnimationClip overheatAnimation;
	
	public event Action<HUD> onMenuButtonClicked;
	
	bool isFocused;
	
	public static HUD Find() {
		GameObject g = GameObject.FindWithTag(TAG);
		return g != null ? g.GetComponent<HUD>() : null;
	}
	
	void Start() {
		menuButton.onClicked += a => OnMenuButtonClicked();
	}
	
	public void Show() {
		UIStatesController s = rootControler as UIStatesController;
		s.Show(TAG);
	}
	
	public void Hide() {
		view.show = false;
	}
	
	void OnMenuButtonClicked() {
		if (onMenuButtonClicked != null)
			onMenuButtonClicked(this);
	}
	
	/// <summary>
	/// The key-down must be seen while the HUD is shown before the key-up acts, so a release on its
	/// own does nothing.
	/// </summary>
	void Update() {
		if (show) {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				isFocused = true;
			}
			
			if (isFocused && Input.GetKeyUp(KeyCode.Escape)) {
				isFocused = false;
				OnMenuButtonClicked();
			}
		}
	}
}
