/*
 * Bonus built on a barrel: when a plane reaches it, it hits the plane through collision and
 * explodes the barrel. If the barrel is destroyed some other way, onRemoved is still raised so the
 * spawner's count drops.
 */
using UnityEngine;

public class ExplosionBox : Bonus {

    private const int DELAY = 5;
    public Barrel barrel;
    public int weaponID;
    public MountCollision collision;

    public override void Init(Vector3 position, Quaternion rotation) {
        gameObject.SetActiveRecursively(true);
        barrel.onDestroyed += OnDestroyed;
    }

    private void OnDestroyed(Target target) {
        barrel.onDestroyed -= OnDestroyed;
        NotifyRemove();
    }

    public override void PickUp(Airplane plane) {
        collision.Collide(plane, position, weaponID);
        this.Remove();
    }

    public override void Remove() {
        NotifyRemove();
        barrel.Explode();
    }        
}
