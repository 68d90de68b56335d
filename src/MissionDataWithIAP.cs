/*
 * In the free version, a mission flagged for purchase loads only once the key is saved in
 * PlayerPrefs. Until then it shows the purchase screen for productID and waits for the screen's
 * events. A purchase saves the key, and pressing continue afterwards loads the mission.
 */
using UnityEngine;

public class MissionDataWithIAP : MissionData {

	public bool		useIAP;
	public string	productID = string.Empty;
	public string	key = "FullVersion";

	public override void Load () {
		if(Game.freeVersion && useIAP) {
			if(PlayerPrefs.HasKey(key)) {
				base.Load();
				return;
			}

			PurchaseScreen purchaseScreen = PurchaseScreen.Find();
			purchaseScreen.onPurchased += PurchaseScreenOnPurchased;
			purchaseScreen.onContinue += PurchaseScreenOnContinue;
			purchaseScreen.onCanceled += PurchaseScreenOnCanceled;
			purchaseScreen.Show(productID);
		}
		else {
			base.Load();
		}
	}
	
	/// <summary>
	/// Cancel drops all three handlers and closes the screen without loading.
	/// </summary>
	void PurchaseScreenOnCanceled (PurchaseScreen purchaseScreen) {
		purchaseScreen.onCanceled -= PurchaseScreenOnCanceled;
		purchaseScreen.onContinue -= PurchaseScreenOnContinue;
		purchaseScreen.onPurchased -= PurchaseScreenOnPurchased;
		purchaseScreen.Close();
	}
	void PurchaseScreenOnContinue (PurchaseScreen purchaseScreen) {
		purchaseScreen.onCanceled -= PurchaseScreenOnCanceled;
		purchaseScreen.onContinue -= PurchaseScreenOnContinue;
		purchaseScreen.Close();
		
		if(PlayerPrefs.HasKey(key)) {
			base.Load();
		}
	}
	void PurchaseScreenOnPurchased (PurchaseScreen purchaseScreen) {
		purchaseScreen.onPurchased -= PurchaseScreenOnPurchased;
		PlayerPrefs.SetInt(key, 1);
	}

}
