/*
 * Shows the local player's score against maxFragCount in the info bar as "score/max", for example
 * "3/15". The text is rewritten only when that player's score in PlayersStatistics changes.
 */
using UnityEngine;

public class MultiplayerFragInfo : MonoBehaviour 
{
	public PlayersStatistics playersStatistics;
	public int maxFragCount = 15;

	private int playerID;
	private int playerFrags;
	private InfoBar infoBar;

	void Start () 
	{
		playerID = Player.id;
		playerFrags = 0;

		playersStatistics.onUpdated += OnPlayersStatisticsUpdated;

		// Update infobar
		infoBar = InfoBar.Find();
		if(infoBar != null)
			infoBar.text = string.Format("{0}/{1}", playerFrags, maxFragCount);
	}

	private void OnPlayersStatisticsUpdated(PlayersStatistics playersStatistics)
	{
		// Scans the whole list for the entry matching the local Player.id.
		foreach(PlayersStatistics.PlayerInfo playerInfo in playersStatistics.players)
		{
			if(playerInfo.id == playerID)
			{
				UpdatePlayerFrags(playerInfo.score);
			}
		}
	}

	private void UpdatePlayerFrags(int frags)
	{
		if(frags != playerFrags)
		{
			playerFrags = frags;

			// Update infobar
			if(infoBar != null)
				infoBar.text = string.Format("{0}/{1}", playerFrags, maxFragCount);
		}
	}
}
