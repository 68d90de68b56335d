// The multiplayer screens with more than one part: the players list and the team choice.
using System.Collections.Generic;
using UnityEngine;

public static class MultiplayerScreens {
	public const int LINES = 4;

	/// <summary>The players list: its title, a nickname and a score a line, and its four buttons.</summary>
	public static PlayersStatisticsScreen PlayersStatistics() {
		PlayersStatisticsScreen screen = Kit.Controller<PlayersStatisticsScreen>("PlayersStatisticsScreen", null, "PlayersStatisticsScreen");
		Transform t = screen.transform;
		screen.titleLabel = Kit.Text("StatisticsTitle", t);
		screen.nicknameLabels = new UIText[LINES];
		screen.scoreLabels = new UIText[LINES];
		for (int i = 0; i < LINES; i++) {
			screen.nicknameLabels[i] = Kit.Text("Nickname" + (i + 1), t);
			screen.scoreLabels[i] = Kit.Text("Score" + (i + 1), t);
		}
		screen.leaveButton = Kit.Button("LeaveButton", t);
		screen.backButton = Kit.Button("BackButton", t);
		screen.startButton = Kit.Button("StartButton", t);
		screen.continueButton = Kit.Button("ContinueButton", t);
		return screen;
	}

	/// <summary>The team choice: a button and a team size label for Green (team 0) and Red (team 1).</summary>
	public static TeamSelection TeamSelection() {
		TeamSelection screen = Kit.Controller<TeamSelection>("TeamSelection", null, "TeamSelection");
		Transform t = screen.transform;
		screen.buttons = new List<UIButton> {Kit.Button("GreenTeamButton", t), Kit.Button("RedTeamButton", t)};
		screen.labels = new[] {Kit.Text("GreenTeamSize", t), Kit.Text("RedTeamSize", t)};
		return screen;
	}
}
