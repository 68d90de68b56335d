/*
 * Saves and announces a medal value only when it exceeds the stored score.
 */
using UnityEngine;

public class MedalsLeaderboard : Leaderboard {
	
	public static MedalsLeaderboard Find() {
		return (MedalsLeaderboard)FindObjectOfType(typeof(MedalsLeaderboard));
	}
	
	public void UpdateScoreIfNeed(int value) {
		if (score < value) {			
			UpdateScore(value);
		}
	}
	
}
