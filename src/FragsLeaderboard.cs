/*
 * Accumulating leaderboard: each call adds frags to the stored score and raises the update event.
 */
using UnityEngine;

public class FragsLeaderboard : Leaderboard {
	
	public static FragsLeaderboard Find() {
		return (FragsLeaderboard)FindObjectOfType(typeof(FragsLeaderboard));
	}
		
	public void AddFrags(int frags) {
		UpdateScore(score + frags);
	}
	
}
