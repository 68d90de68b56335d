/*
 * Enables the assigned movement when a mission starts; finishing changes nothing.
 */
using UnityEngine;

public class UnitMovementMissionActivator : MonoBehaviour, MissionListener
{
	public Movement movement;
	
	public void MissionStarted()
	{
		movement.enabled = true;
	}

	public void MissionFinished()
	{
	}
}
