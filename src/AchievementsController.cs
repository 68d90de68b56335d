using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the game's achievements for every scene: it is kept across level loads, so it belongs in
/// the first scene. A medal is one completed achievement.
/// </summary>
public class AchievementsController : MonoBehaviour {
	public Achievement[] achievements;

	public int medalCount {
		get {
			int count = 0;
			foreach (Achievement achievement in achievements) {
				if (achievement.completed)
					count++;
			}
			return count;
		}
	}

	public static AchievementsController Find() {
		return (AchievementsController)FindObjectOfType(typeof(AchievementsController));
	}

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// With a signed-in user, progress and scores cached while nobody was signed in are sent now.
	/// </summary>
	void Start() {
		if (Social.localUser.authenticated) {
			Dictionary<string, double> cache = ProgressCache.LoadAchievements();
			ProgressCache.ClearAchievementsCache();
			foreach (KeyValuePair<string, double> pair in cache) {
				Achievement.Report(pair.Key, pair.Value);
			}
			Dictionary<string, long> scores = ProgressCache.LoadLeaderboards();
			ProgressCache.ClearLeaderboardsCache();
			foreach (KeyValuePair<string, long> pair in scores) {
				Achievement.ReportScore(pair.Key, pair.Value);
			}
		}
	}

	/// <summary>
	/// The new scores of each loaded scene's leaderboards are reported like achievements.
	/// </summary>
	void OnLevelWasLoaded(int level) {
		foreach (Leaderboard leaderboard in FindObjectsOfType(typeof(Leaderboard))) {
			leaderboard.onScoreUpdated += (board) => Achievement.ReportScore(board.id, board.score);
		}
	}

	public void ResetAchievements() {
		foreach (Achievement achievement in achievements) {
			achievement.ResetProgress();
		}
		ProgressCache.ClearAchievementsCache();
	}

	/// <summary>
	/// Opens the engine's leaderboards; with nobody signed in nothing is shown.
	/// </summary>
	public void ShowHighscores() {
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI();
		}
	}
}
