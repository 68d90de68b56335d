using UnityEngine;

/// <summary>
/// Opens the game's store page so the player can rate it.
/// </summary>
public class RateMe : MonoBehaviour {
	public string url = "market://details?id=com.examplestudio.game";

	public void Rate() {
		Application.OpenURL(url);
	}
}
