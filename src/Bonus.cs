/*
 * Single-player pickup taken from a scene pool. Each physics step it checks the distance to the
 * player's current plane and calls the virtual PickUp when within range. The base Remove raises
 * onRemoved before pushing the object back, so spawners can update their counts.
 */
using UnityEngine;
using System;

public class Bonus : AObject {

    public event Action<Bonus> onRemoved;

    public float range;

    private Player player;

    void Start() {
        // Looked up once; the plane itself is read every step because it may be null.
        player = Player.Find();
    }

    void FixedUpdate() {
        Airplane plane = player.plane;
        if (plane != null) {
           if (Utils.IsDistanceLow(position, plane.position, range)) {
                this.PickUp(plane);
           }     
        }
    }

    /// <summary>
    /// Called on a prefab: Init runs on the pooled copy, not on this object.
    /// </summary>
    public Bonus Instantiate(Vector3 position, Quaternion rotation) {
        GameObject go = SceneResources.Pop(gameObject, position, rotation);
        Bonus bonus = go.GetComponent<Bonus>();
        bonus.Init(position, rotation);
        return bonus;
    }

    public virtual void Init(Vector3 position, Quaternion rotation) {

    }
    
    public virtual void PickUp(Airplane plane) {
        
    }

    public virtual void Remove() {
        NotifyRemove();
        SceneResources.Push(gameObject);
    }
    
    void OnDrawGizmosSelected() {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, range);
    }
	
    protected void NotifyRemove() {
        if (onRemoved != null) {
            onRemoved(this);
        }
    }
}
