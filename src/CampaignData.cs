/*
 * Aggregates saved progress across the inspector-assigned missions; counts, medals and summed
 * highscores are recomputed from each MissionData on every read. Find prefers a scene object
 * tagged CampaignData and otherwise loads a Resources asset of that name.
 */
using UnityEngine;

public class CampaignData : MonoBehaviour {

	private const string TAG = "CampaignData";

	public MissionData[] missionData;

	public int 	missionCount {
		get {
			int count = 0;
			for(int i = 0; i < missionData.Length; i++) {
				if(!missionData[i].hidden)
					count++;
			}
			return count;
		}
	}
	public int 	medalCount {
		get {
			int count = 0;
			foreach(MissionData mission in missionData) {
				count += mission.medalCount;
			}
			return count;
		}
	}
	public int 	completedMissionCount {
		get {
			int count = 0;
			foreach(MissionData mission in missionData) {
				// Done and every status above it count as completed.
				if(mission.status > MissionData.Status.Open)
					count++;
			}
			return count;
		}
	}
	public int 	highscore {
		get {
			int total = 0;
			foreach(MissionData mission in missionData) {
				total += mission.highscore;
			}
			return total;
		}
	}
	
	public static CampaignData 	Find () {
		GameObject gameObject = GameObject.FindWithTag(TAG);
		if(gameObject == null)
			gameObject = Resources.Load(TAG) as GameObject;
		
		return gameObject != null ? gameObject.GetComponent <CampaignData>() : null;
	}
	
	/// <summary>
	/// Sums medals for indexes from fromMission up to but not including toMission, also capped by
	/// the count of non-hidden missions; from 2 to 10 with six visible missions sums indexes 2 to
	/// 5.
	/// </summary>
	public int GetMedalCount (int fromMission, int toMission) {
		int count = 0;
		for(int i = fromMission; i < missionCount && i < toMission; i++) {
			count += missionData[i].medalCount;
		}
		return count;
	}	
	/// <summary>
	/// Three medals are possible per non-hidden mission, so indexes 0 to 3 with one hidden among
	/// them give 9.
	/// </summary>
	public int GetMaxMedalCount (int fromMission, int toMission) {
		int count = 0;
		for(int i = fromMission; i < missionCount && i < toMission; i++) {
			if(!missionData[i].hidden)
				count += 3;
		}
		return count;
	}
	
	[ContextMenu ("Reset Data")]
	public void ResetData () {
		foreach(MissionData mission in missionData) {
			mission.Reset();
		}
	}

}
