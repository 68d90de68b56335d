/*
 * In the free version, asks the store at start to restore past purchases, until a restore has once
 * completed. A restored product matching productID sets the key preference to 1. A completed
 * restore sets checkedKey so later starts skip the request. The session is closed on a success, a
 * failed restore, no support, or disable.
 */
using UnityEngine;

public class PurchaseRestoreLogic : MonoBehaviour
{
	public string productID = string.Empty;
	public string publicKey = string.Empty;

	public string key = "FullVersion";
	public string checkedKey = "RestoreFullVersion";

	InAppPurchase iap;

	void Start() {
		if(Game.freeVersion &&!PlayerPrefs.HasKey(checkedKey)) {
			iap = InAppPurchase.Create();
			iap.onSupported += OnIAPSupported;
			iap.Init(publicKey);
		}
	}

	void OnIAPSupported(InAppPurchase iap, bool supported) {
		iap.onSupported -= OnIAPSupported;

		Debug.Log("Supported : " + supported);

		if(supported) {
			iap.onSuccess += OnIAPSuccess;
			iap.onTransactionsRestored += OnTransactionsRestored;

			iap.Restore();
		}
		else {
			iap.Close();
		}
	}

	void OnIAPSuccess(InAppPurchase iap, string productID) {
		// Any other restored product is ignored but still ends the session.
		if(productID.Equals(this.productID)) {
			Debug.Log("Purchase restored : " + productID);

			PlayerPrefs.SetInt(key, 1);
		}

		iap.onSuccess -= OnIAPSuccess;
		iap.onTransactionsRestored -= OnTransactionsRestored;
		iap.Close();

		Debug.Log(iap);
	}

	void OnTransactionsRestored(InAppPurchase iap, bool restored) {
		Debug.Log("OnTransactionsRestored : " + restored);

		if(!restored) {
			iap.onSuccess -= OnIAPSuccess;
			iap.onTransactionsRestored -= OnTransactionsRestored;
			iap.Close();
		}
		else {
			PlayerPrefs.SetInt(checkedKey, 1);
		}
	}

	void OnDisable() {
		if(iap != null) {
			iap.onSuccess -= OnIAPSuccess;
			iap.onTransactionsRestored -= OnTransactionsRestored;
			iap.Close();
		}
	}
}
