using UnityEngine;

/// <summary>
/// Writes the player's score and the best score into their labels as plain numbers.
/// </summary>
public class ScoresView : MonoBehaviour 
{
	public UIText playerScoreLabel;
    public UIText bestScoreLabel;
	
	public void SetScores(int playerScore, int bestScore)
    {
        playerScoreLabel.text = playerScore.ToString();
        bestScoreLabel.text = bestScore.ToString();
	}
}
