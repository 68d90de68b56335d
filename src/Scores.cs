/*
 * Sends score changes to every machine. Only the machine whose player id matches adds the points
 * to its own score, then broadcasts its new total. Every machine keeps the highest total it has
 * seen as the best score and shows it beside its own score.
 */
using UnityEngine;

public class Scores : MonoBehaviour 
{
    private const string TAG = "Scores";

    public NetworkView network;
    public ScoresView scoresView;

    private int playerScore;
    private int bestScore;

    public static Scores Find()
    {
        GameObject subsystem = GameObject.FindWithTag(TAG);
        return subsystem != null ? subsystem.GetComponent<Scores>() : null;
    }

    public void SetScore(int playerId, int points)
	{
        network.RPC("RPCSetScore", RPCMode.All, playerId, points);
	}

    [RPC]
    public void RPCSetScore(int playerId, int points)
    {
		// Each machine drops changes meant for other players.
		if(int.Parse(Network.player.ToString()) == playerId)
        {
            playerScore += points;
            network.RPC("RPCUpdateScore", RPCMode.All, playerScore);
        }
    }

    [RPC]
    public void RPCUpdateScore(int score)
    {
        // Keeps the highest total broadcast by any player.
        if(bestScore < score) {
            bestScore = score;
        }

        UpdateScores();
    }

    private void UpdateScores()
    {
        scoresView.SetScores(playerScore, bestScore);
    }
}
