/*
 * Base for components that are told about the player's plane through OnUnitSet, which does nothing
 * by default.
 */
using UnityEngine;

public class PlayerListener : AObject
{
	public virtual void OnUnitSet(Airplane plane) {}
}
