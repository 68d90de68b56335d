/*
 * Combines two scores. Frag bonuses from the scene's FragsController go straight to the delegate
 * when they belong to the player ID captured at Init. Each destroyed unit from the spawners lowers
 * the survival bonus by a per-armor amount from MissionPointsResult.
 */
using UnityEngine;

public class FragPointsLogic : PointsLogicElement {

	public UnitSpawner[]	unitSpawners;
	public int				bonusPoints;

	private FragsController fragsController;
	private int				playerID;

	public override void Init (PointsLogicDelegate pointsLogicDelegate) {
		base.Init (pointsLogicDelegate);
		foreach(UnitSpawner unitSpawner in unitSpawners) {
			unitSpawner.onUnitSpawned += OnUnitSpawned;
		}

		fragsController = FragsController.Find();
		if(fragsController != null) {
			playerID = Player.id;
			fragsController.onAddedFragBonus += OnAddedFragBonus;
		}
	}
	public override int GetBonusPoints () {
		// Without spawners there is no survival bonus; otherwise a negative balance is reported as
		// 0.
		return unitSpawners.Length > 0 ? (bonusPoints > 0 ? bonusPoints : 0) : 0;
	}
	public override string GetBonusText () {
		return unitSpawners.Length > 0 ? string.Format("Survival bonus : {0}", GetBonusPoints()) : string.Empty;
	}

	void OnAddedFragBonus (int id, FragsController.FragType type, int points) {
		if(id == playerID) {
			pointsLogicDelegate.IncreasePoints(points);
		}
	}
	void OnUnitSpawned (Target target) {
		target.onDestroyed += OnTargetDestroyed;
	}
	void OnTargetDestroyed (Target target) {
		target.onDestroyed -= OnTargetDestroyed;
		
		// For example, 1000 minus one aircraft and one vehicle gives 1000 - 250 - 150 = 600; other
		// armor types change nothing.
		switch(target.armor.type) {
		case Armor.Type.Aircraft:
			bonusPoints -= MissionPointsResult.AircraftBonus;
			break;
		case Armor.Type.Infantry:
			bonusPoints -= MissionPointsResult.InfantryBonus;
			break;
		case Armor.Type.Structure:
			bonusPoints -= MissionPointsResult.StructureBonus;
			break;
		case Armor.Type.Vehicles:
			bonusPoints -= MissionPointsResult.VehiclesBonus;
			break;
		}
	}
}
