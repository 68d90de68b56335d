/*
 * Keeps only the best score: a value is stored and announced only when it beats the saved one.
 */
using UnityEngine;

public class HighscoresLeaderboard : Leaderboard {
	
	public static HighscoresLeaderboard Find() {
		return (HighscoresLeaderboard)FindObjectOfType(typeof(HighscoresLeaderboard));
	}
	
	public void UpdateScoreIfNeed(int value) {
		if (score < value) {			
			UpdateScore(value);
		}
	}
		
}
