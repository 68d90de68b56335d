using UnityEngine;

/// <summary>
/// One achievement. Its progress (0 to 1, 1 is completed) is kept in PlayerPrefs as a float under
/// id, the key AchievementsTransformPatch writes, and is reported to Social in percent; a report
/// that cannot go out waits in ProgressCache. Subclasses decide when progress moves.
/// </summary>
public class Achievement : MonoBehaviour {
	public string id;
	public string title;
	public string description;
	public Texture icon;

	public float progress {
		get { return PlayerPrefs.HasKey(id) ? PlayerPrefs.GetFloat(id) : 0f; }
	}

	public bool completed {
		get { return progress >= 1f; }
	}

	/// <summary>
	/// Progress only grows: a lower value is ignored.
	/// </summary>
	public void UpdateProgress(float value) {
		if (value > progress) {
			PlayerPrefs.SetFloat(id, value);
			Report(id, value * 100.0);
		}
	}

	public void ResetProgress() {
		PlayerPrefs.DeleteKey(id);
	}

	/// <summary>
	/// Sends the percent to the signed-in user's achievements; without a user, or when sending
	/// fails, the value is cached for AchievementsController to send later.
	/// </summary>
	public static void Report(string id, double percent) {
		if (Social.localUser.authenticated) {
			Social.ReportProgress(id, percent, (success) => {
				if (!success)
					ProgressCache.AddAchievement(id, percent);
			});
		} else {
			ProgressCache.AddAchievement(id, percent);
		}
	}

	/// <summary>
	/// Sends a leaderboard's score as Report sends progress; it waits in ProgressCache likewise.
	/// </summary>
	public static void ReportScore(string id, long score) {
		if (Social.localUser.authenticated) {
			Social.ReportScore(score, id, (success) => {
				if (!success)
					ProgressCache.AddLeaderboards(id, score);
			});
		} else {
			ProgressCache.AddLeaderboards(id, score);
		}
	}
}
