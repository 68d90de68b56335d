/*
 * Network bonus that clears a target's injury on contact. Init and Remove go out as RPCs to all
 * peers, and each peer toggles the mesh and collider itself. RPCRemove shows a message, then hands
 * the object to the base Remove for pooling.
 */
using UnityEngine;

public class RepairKit : MPBonus {
    public MeshRenderer view;
    public Collider bonusCollider;
    public BonusFlyAnimation flyAnimation;

    public override void Init(Vector3 position, Quaternion rotation) {
        this.network.RPC("RPCInit", RPCMode.All, new object[] { position, rotation });
    }

    void OnTriggerEnter(Collider other) {
        if (view.enabled) {
            // Looks only on the collider's own object, unlike AmmoKit, which also searches its
            // children. Only a target takes the kit.
            Target target = other.GetComponent<Target>();
            if (target != null) {
                target.armor.ResetInjury();
                this.Remove();
            }
        }
    }

    public override void Remove() {
       this.network.RPC("RPCRemove", RPCMode.All, new object[] {});
    }

    [RPC]
    public void RPCRemove() {
        GameMessenger.Message("Repair", position);
        view.enabled = false;
        bonusCollider.enabled = false;
        base.Remove();
    }

    [RPC]
    public void RPCInit(Vector3 position, Quaternion rotation) {
        this.position = position;
        this.rotation = rotation;
        // The collider comes back only after the new position is set, so the kit is not touchable
        // at its old spot.
        bonusCollider.enabled = true;
        view.enabled = true;
        flyAnimation.Reset();
    }
}
