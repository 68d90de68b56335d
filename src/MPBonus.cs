/*
 * Network counterpart of Bonus. Copies come from the network scene pool, and Init is the per-spawn
 * hook. Remove raises onRemoved before pushing the object back, so BonusController can lower its
 * count.
 */
using UnityEngine;
using System;

public class MPBonus : AObject {

    public event Action<MPBonus> onRemoved;

    public NetworkView network;
	
    public MPBonus Instantiate(Vector3 position, Quaternion rotation) {
        GameObject go = NetworkSceneResources.Pop(gameObject, position, rotation);
        MPBonus bonus = go.GetComponent<MPBonus>();
        bonus.Init(position, rotation);
        return bonus;
    }

    public virtual void Init(Vector3 position, Quaternion rotation) {

    }

    public virtual void Remove() {
        if (onRemoved != null) {
            onRemoved(this);
        }
        NetworkSceneResources.Push(gameObject);
    }
}
