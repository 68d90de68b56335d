/*
 * Starts the game through GameTest's Start with chosen PlayerPrefs already saved, then checks what
 * start-up leaves behind: the main menu scene, the saved-progress patches and the achievements
 * controller. The patches are checked by their marker keys, by the old keys they copy over, and by
 * starting twice, where the second start must not undo changed progress.
 */
using UnityEngine;
using Xunit;

public class BootTests : GameTest {
	[Fact]
	public void BootAppliesThePatchesOnceAndOpensTheMenu() {
		Start();
		Assert.Equal(Game.mainMenuScene, Application.loadedLevelName);
		Assert.True(Game.freeVersion);
		Assert.False(Game.debugMode);
		Assert.Equal(1, PlayerPrefs.GetInt("UpdateMissionStatus"));
		Assert.Equal((int)MissionData.Status.Close, PlayerPrefs.GetInt("Status[Mission3]"));

		PlayerPrefs.SetInt("Status[Mission3]", (int)MissionData.Status.Done);
		Start();
		Assert.Equal((int)MissionData.Status.Done, PlayerPrefs.GetInt("Status[Mission3]"));
	}

	[Fact]
	public void PatchesCarryOldProgressOverAndOpenTheMissionAfterACompletedOne() {
		PlayerPrefs.SetFloat("Kills", 0.5f);
		PlayerPrefs.SetInt("Status[Mission2]", (int)MissionData.Status.Good);
		Start();
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("Multikill"));
		Assert.Equal((int)MissionData.Status.Good, PlayerPrefs.GetInt("Status[Mission2]"));
		Assert.Equal((int)MissionData.Status.Open, PlayerPrefs.GetInt("Status[Mission3]"));

		// A larger new value is kept.
		PlayerPrefs.DeleteKey("AchievementsPatch");
		PlayerPrefs.SetFloat("Multikill", 1f);
		Start();
		Assert.Equal(1f, PlayerPrefs.GetFloat("Multikill"));
	}

	[Fact]
	public void TheAchievementsStayForEveryLaterScene() {
		Start();
		Run("frames 1");
		Game.LoadMainMenu();
		Run("frames 2");
		Assert.Single(Object.FindObjectsOfType(typeof(AchievementsController)));
		Assert.Equal(3, AchievementsController.Find().achievements.Length);
	}
}
