/*
 * Player achievement summary whose count sets the label text. Its buttons open the achievements
 * screen and the highscores only when an AchievementsController is found at Start; otherwise they
 * stay unwired.
 */
using UnityEngine;

public class PlayerAchievementInfo : UIController
{
	public UIText label;
	public UIButton scoreButton;
	public UIButton achievementButton;
	
	public AchievementsScreen achievementsScreen;
	
	public int count {
		set { label.text = value.ToString(); }
	}
	
	void Start() {
		AchievementsController achievementController = AchievementsController.Find();
		if (achievementController != null) {
			achievementButton.onClicked += delegate {
				achievementsScreen.Show();
			};
				
			scoreButton.onClicked += delegate {
				achievementController.ShowHighscores();
			};
		}
	}
}
