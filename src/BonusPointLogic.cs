/*
 * Hooks into each bonus the assigned spawner produces once Init has run, and detaches from a
 * bonus's removal event when that event fires.
 */
using UnityEngine;

public class BonusPointLogic : PointsLogicElement {

	public BonusSpawner bonusSpawner;
	
	public int		points = 10;
	
	public override void Init (PointsLogicDelegate pointsLogicDelegate) {
		base.Init(pointsLogicDelegate);
		bonusSpawner.onBonusSpawned += OnBonusSpawned;
	}
	void OnBonusSpawned (BonusSpawner spawner, Bonus bonus) {
		bonus.onRemoved += OnBonusRemoved;
	}
	void OnBonusRemoved (Bonus bonus) {
		bonus.onRemoved -= OnBonusRemoved;
	}

}
