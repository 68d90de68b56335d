/*
 * Scales the bonus by the plane's armorRate and drops the remainder below hundreds; with no player
 * or plane, the full bonus counts.
 */
using UnityEngine;

public class PlayerHealthRateLogic : PointsLogicElement {

	public int		bonusPoints = 6000;
	
	public override int GetBonusPoints () {
		int points = bonusPoints;
		Player player = Player.Find();
		if(player != null && player.plane != null) {
			points = (int)(player.plane.armorRate * bonusPoints / 100) * 100;
		}
		return points;
	}

}
