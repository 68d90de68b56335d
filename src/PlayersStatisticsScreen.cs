using System;
using UnityEngine;

/// <summary>
/// Players list of a multiplayer game: one line per player with nickname and score, best first,
/// refreshed on every PlayersStatistics update. The state picks the buttons: Start before a
/// spawn, Info from the HUD menu, Continue when the game is over; Leave is always there.
/// </summary>
public class PlayersStatisticsScreen : UIController {
	const string TAG = "PlayersStatisticsScreen";

	public enum State {
		Start,
		Info,
		Continue
	}

	public UIText titleLabel;
	/// <summary>
	/// One nickname and one score label per line; lines past the player count are blank.
	/// </summary>
	public UIText[] nicknameLabels;
	public UIText[] scoreLabels;

	public UIButton leaveButton;
	public UIButton backButton;
	public UIButton startButton;
	public UIButton continueButton;

	public event Action<PlayersStatisticsScreen> onLeaveClicked;
	public event Action<PlayersStatisticsScreen> onBackClicked;
	public event Action<PlayersStatisticsScreen> onStartClicked;
	public event Action<PlayersStatisticsScreen> onContinueClicked;

	State state;

	public string title {
		set { titleLabel.text = value; }
	}

	public static PlayersStatisticsScreen Find() {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		return gameObject != null ? gameObject.GetComponent<PlayersStatisticsScreen>() : null;
	}

	void Start() {
		leaveButton.onClicked += (button) => {
			if (onLeaveClicked != null)
				onLeaveClicked(this);
		};
		backButton.onClicked += (button) => {
			if (onBackClicked != null)
				onBackClicked(this);
		};
		// The list goes away before the plane is spawned.
		startButton.onClicked += (button) => {
			Back();
			if (onStartClicked != null)
				onStartClicked(this);
		};
		continueButton.onClicked += (button) => {
			if (onContinueClicked != null)
				onContinueClicked(this);
		};
	}

	public void SetPlayerStatistics(PlayersStatistics statistics) {
		statistics.onUpdated += OnPlayersStatisticsUpdated;
		OnPlayersStatisticsUpdated(statistics);
	}

	/// <summary>
	/// Shown already, only the buttons change.
	/// </summary>
	public void Show(State state) {
		this.state = state;
		UIStatesController root = rootControler as UIStatesController;
		root.Show(TAG);
		UpdateButtons();
	}

	/// <summary>
	/// Back to the game: the HUD, also when the search screen came before the list.
	/// </summary>
	public void Back() {
		HUD.Find().Show();
	}

	void UpdateButtons() {
		backButton.show = state == State.Info;
		startButton.show = state == State.Start;
		continueButton.show = state == State.Continue;
	}

	void OnPlayersStatisticsUpdated(PlayersStatistics statistics) {
		PlayersStatistics.PlayerInfo[] players = statistics.players.ToArray();
		// Insertion sort by score, so equal scores keep the order of joining.
		for (int i = 1; i < players.Length; ++i) {
			PlayersStatistics.PlayerInfo info = players[i];
			int j = i - 1;
			while (j >= 0 && players[j].score < info.score) {
				players[j + 1] = players[j];
				j--;
			}
			players[j + 1] = info;
		}

		for (int i = 0; i < nicknameLabels.Length; ++i) {
			if (i < players.Length) {
				nicknameLabels[i].text = players[i].nickname;
				scoreLabels[i].text = players[i].score.ToString();
			} else {
				nicknameLabels[i].text = string.Empty;
				scoreLabels[i].text = string.Empty;
			}
		}
	}
}
