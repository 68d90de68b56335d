/*
 * Starts a protection bonus that shrinks by targetBonus for each listed target destroyed; with the
 * defaults, two losses reach 0 and later losses still report 0.
 */
using UnityEngine;

public class TargetPointsLogic : PointsLogicElement {

	public Target[]  targets;

	public int		bonusPoints = 1000;
	public int		targetBonus = 500;
	
	public override void Init (PointsLogicDelegate pointsLogicDelegate) {
		base.Init (pointsLogicDelegate);
		foreach(Target target in targets) {
			target.onDestroyed += OnTargetDestroyed;
		}
	}

	public override int GetBonusPoints () {
		return bonusPoints > 0 ? bonusPoints : 0;
	}
	public override string GetBonusText () {
		return string.Format("Protection bonus : {0}", GetBonusPoints());
	}
	
	void OnTargetDestroyed (Target target) {
		target.onDestroyed -= OnTargetDestroyed;
		bonusPoints -= targetBonus;
	}
}
