/*
 * At start, moves the player object to point if a player exists.
 */
using UnityEngine;

public class PlayerStartPosition : MonoBehaviour
{
	public Vector3 point;

	void Start() {
		Player player = Player.Find();

		if(player != null) {
			player.transform.position = point;
		}
	}
}
