/*
 * On allowed ticks, passes the unit's position through GameWorldSpace.UpdatePosition and stores
 * the result.
 */
using UnityEngine;

public class UnitPortalJumper : AObject
{
	const int DELAY = 10;
	
	public Target unit;

	GameWorldSpace gameWorldSpace;
	
	void Start()
	{
		gameWorldSpace = GameWorldSpace.Find();
	}
	
	void FixedUpdate()
	{
		if (gameWorldSpace != null && GetTick(DELAY))
		{
			unit.position = gameWorldSpace.UpdatePosition(unit.position, true);
		}
	}
}
