using UnityEngine;
using Xunit;

public class BootTests : GameTest {
	[Fact]
	public void BootAppliesThePatchesOnceAndOpensTheMenu() {
		Start();
		Assert.Equal(Game.mainMenuScene, Application.loadedLevelName);
		Assert.True(Game.freeVersion);
		Assert.Equal(1, PlayerPrefs.GetInt("UpdateMissionStatus"));
		Assert.Equal((int)MissionData.Status.Open, PlayerPrefs.GetInt("Status[Mission2]"));

		PlayerPrefs.SetInt("Status[Mission2]", (int)MissionData.Status.Close);
		Start();
		Assert.Equal((int)MissionData.Status.Close, PlayerPrefs.GetInt("Status[Mission2]"));
	}
}
