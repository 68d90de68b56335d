/*
 * Finds the frag subsystem by its tag and relays each frag bonus to the subscribers of
 * onAddedFragBonus as owner, type and points. AddFragBonus does nothing when there are no
 * subscribers.
 */
using UnityEngine;
using System;

public class FragsController : MonoBehaviour {

	private const string TAG = "FragsController";

    public enum FragType
    {
        Airplane,
        Airship,
        Soldier,
        Tank,
        Structure,
        Other
    }

    public event Action<int, FragType, int> onAddedFragBonus;

    public static FragsController Find()
    {
        GameObject subsystem = GameObject.FindWithTag(TAG);
        // Returns null when no object has the tag.
        return subsystem != null ? subsystem.GetComponent<FragsController>() : null;
    }

    public void AddFragBonus(int ownerID, FragType type, int points)
    {
        if(onAddedFragBonus != null)
            onAddedFragBonus(ownerID, type, points);
    }
}
