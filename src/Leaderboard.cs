/*
 * Score kept in PlayerPrefs under id, reading as 0 when unset. UpdateScore writes before raising
 * onScoreUpdated, so listeners see the new value. Reset deletes the key without raising it.
 */
using System;
using UnityEngine;

public class Leaderboard : MonoBehaviour {
    public string id;

    public event Action<Leaderboard> onScoreUpdated;

    public int score {
        get {
            return PlayerPrefs.HasKey(id) ? PlayerPrefs.GetInt(id) : 0;
        }
        set {
            PlayerPrefs.SetInt(id, value);
        }
    }

    public void UpdateScore(int value) {
        score = value;
        if (onScoreUpdated != null) {
            onScoreUpdated(this);
        }
    }

    public virtual void Reset() {
        PlayerPrefs.DeleteKey(id);
    }
    
}
