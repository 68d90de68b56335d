/*
 * Single-player bonus that repairs the plane and reloads its bombs on pickup. Remove pools the
 * object through the base class, then deactivates its hierarchy; Init reactivates it on reuse.
 */
using UnityEngine;

public class RestoreKit : Bonus {
    
    public override void PickUp (Airplane plane) {
        plane.armor.ResetInjury();
        plane.bombLauncher.ReloadAmmo();
        GameMessenger.Message("Restore Kit", position);
        SoundManager.PlayReloadSound(true);
        Remove();
    }
    
    public override void Init(Vector3 position, Quaternion rotation) {
        gameObject.SetActiveRecursively(true);
    }
    
    public override void Remove() {
        base.Remove();
        gameObject.SetActiveRecursively(false);
    }
}
