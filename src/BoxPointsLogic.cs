/*
 * Tracks supply boxes spawned by one warehouse after Init. A delivered box adds boxBonus to the
 * running score through the delegate, and an exploded box lowers the end bonus by boxPoints. Both
 * paths detach from the box, so it counts once.
 */
using UnityEngine;

public class BoxPointsLogic : PointsLogicElement {

	public Warehouse	warehouse;
	
	public int		bonusPoints = 3000;		
	public int		boxPoints = 1000;
	public int		boxBonus = 100;
	
	public override void Init (PointsLogicDelegate pointsLogicDelegate) {
		base.Init (pointsLogicDelegate);
		
		warehouse.onBoxSpawned += OnBoxSpawned;
	}

	public override int GetBonusPoints () {
		// With the defaults, three explosions leave 0 and a fourth gives -1000, which is reported
		// as 0.
		return bonusPoints > 0 ? bonusPoints : 0;
	}
	public override string GetBonusText () {
		return string.Format("Boxes bonus : {0}", GetBonusPoints());
	}
	
	void OnBoxSpawned (Warehouse warehouse, SupportBox box) {
		box.onExploded += OnBoxExploded;
		box.onDelivered += OnBoxDelivered;
	}
	void OnBoxDelivered (SupportBox box) {
		box.onExploded -= OnBoxExploded;
		box.onDelivered -= OnBoxDelivered;
		pointsLogicDelegate.IncreasePoints(boxBonus);
	}
	void OnBoxExploded (SupportBox box) {
		box.onExploded -= OnBoxExploded;
		box.onDelivered -= OnBoxDelivered;
		bonusPoints -= boxPoints;
	}
}
