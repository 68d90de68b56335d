/*
 * Persists one mission's progress in PlayerPrefs under keys built from the GameObject's name, so
 * two missions with the same name share progress. Status only rises through UpdateStatus, which
 * also opens the linked next mission. Medals come from how far the status lies past Done.
 */
using UnityEngine;

public class MissionData : MonoBehaviour {

	/// <summary>
	/// Order matters, because completion, openness and medal counts all compare or subtract these
	/// values.
	/// </summary>
	public enum Status {
		Close,
		Open,
		Done,
		Good,
		Great,
		Awesome,
	}
	
	public MissionData	nextMission;
	public Scenario.Campaign mission;
	public bool					alwaysOpen;
	public bool					hidden;

	private string 	highscoreKey { get { return string.Format("BestScore[{0}]", name); } }
	private string	bestTimeKey { get { return string.Format("BestTime[{0}]", name); } }
	private string	statusKey { get { return string.Format("Status[{0}]", name); } }

	public float	bestTime {
		get {
			return PlayerPrefs.HasKey(bestTimeKey) ? PlayerPrefs.GetFloat(bestTimeKey) : float.MaxValue;
		}
		set {
			// Truncates to tenths before saving, so 12.37 is stored as 12.3.
			PlayerPrefs.SetFloat(bestTimeKey, (int)(value * 10) / 10f);
		}
	}
	public Status	status {
		get {
			return (Status)(PlayerPrefs.HasKey(statusKey) ? PlayerPrefs.GetInt(statusKey) : 0);
		}
		set {
			PlayerPrefs.SetInt(statusKey, (int)value);
		}
	}
	public int		highscore {
		get {
			return PlayerPrefs.HasKey(highscoreKey) ? PlayerPrefs.GetInt(highscoreKey) : 0;
		}
		set {
			PlayerPrefs.SetInt(highscoreKey, value);
		}
	}
	
	public int		medalCount {
		get {
			return GetMedalCountFromStatus(status);
		}
	}
	public bool 	open {
		get {
			return Game.debugMode || alwaysOpen || status != Status.Close;
		}
	}
	public bool 	completed {
		get {
			return status > Status.Open;
		}
	}

	/// <summary>
	/// Done gives 0, Good 1, Great 2 and Awesome 3; Close and Open come out negative and are
	/// clamped to 0.
	/// </summary>
	public static int GetMedalCountFromStatus (Status status) {
		int count = (int)status - (int)Status.Done;
		return count > 0 ? count : 0;
	}
	
	public virtual void Load () {
		MissionLoader.SetMission(mission);
		Game.LoadLevel("Campaign");
	}
	
	public void UpdateStatus (Status value) {
		if(value > status) {
			status = value;
			Player.UpdateMedalCount();
		}
		// The next mission opens even when the new status is not higher.
		if(nextMission != null)
			nextMission.Open();
	}
	public void Open () {
		if(status == Status.Close)
			status = Status.Open;
	}
	public bool UpdateHighscore (int value) {
		if(value > highscore) {
			highscore = value;
			return true;
		}
		return false;
	}
	public void Reset () {
		PlayerPrefs.DeleteKey(bestTimeKey);
		PlayerPrefs.DeleteKey(statusKey);
		PlayerPrefs.DeleteKey(highscoreKey);
	}
	
	[ContextMenu ("Complete")]
	void SetComplete () {
		status = Status.Done;
	}
}
