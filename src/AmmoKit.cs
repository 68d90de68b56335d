/*
 * Network bonus that refills a bomb launcher. Init and Remove are sent as RPCs to all peers, and
 * each peer shows or hides the mesh and collider and restarts the fly animation locally. RPCRemove
 * hides the kit before the base Remove returns it to the network pool.
 */
using UnityEngine;

public class AmmoKit : MPBonus {
    public MeshRenderer view;
    public Collider bonusCollider;
    public BonusFlyAnimation flyAnimation;

    public override void Init(Vector3 position, Quaternion rotation) {
        this.network.RPC("RPCInit", RPCMode.All, new object[] { position, rotation });
    }

    void OnTriggerEnter(Collider other) {
        // A hidden kit ignores triggers, so once the remove RPC has run here it cannot be taken
        // again.
        if (view.enabled) {
            // Only a collider with a BombLauncher takes the kit.
            BombLauncher launcher = other.GetComponentInChildren<BombLauncher>();
            if (launcher != null) {
                launcher.ReloadAmmo();
                this.Remove();
            }
        }
    }

    public override void Remove() {
       this.network.RPC("RPCRemove", RPCMode.All, new object[] {});
    }

    [RPC]
    public void RPCRemove() {
        GameMessenger.Message("Ammo", position);
        view.enabled = false;
        bonusCollider.enabled = false;
        base.Remove();
    }

    [RPC]
    public void RPCInit(Vector3 position, Quaternion rotation) {
        this.position = position;
        this.rotation = rotation;
        flyAnimation.Reset();
        bonusCollider.enabled = true;
        view.enabled = true;
    }
}
