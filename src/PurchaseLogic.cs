/*
 * Runs one in-app purchase as a chain of callbacks. Purchase creates a store session and
 * initializes it, and the product is bought only if the store reports support. Success, failure,
 * cancel and no support each unhook the handlers, close the session, and raise onPurchased or
 * onFailed. A cancel is reported as a failure.
 */
using UnityEngine;
using System;

public class PurchaseLogic : MonoBehaviour
{
	public string androidPublicKey = string.Empty;

	public event Action<PurchaseLogic> onPurchased;
	public event Action<PurchaseLogic> onFailed;

	string productId;

	public void Purchase(string productId) {
		// Stored so that the support callback knows which product to buy.
		this.productId = productId;

		InAppPurchase iap = InAppPurchase.Create();
		iap.onSupported += OnAndroidSupported;
		iap.onSuccess += OnAndroidSuccess;
		iap.onFailed += OnAndroidFailed;
		iap.onCanceled += OnAndroidCanceled;
		
		iap.Init(androidPublicKey);
	}

	void OnAndroidSupported(InAppPurchase iap, bool supported) {
		Debug.Log("Supported : " + supported);

		if(supported) {
			iap.Purchase(productId);
		}
		else {
			UnregistionIAP(iap);

			iap.Close();

			OnFailed();
		}
	}

	void OnAndroidSuccess(InAppPurchase iap, string arg) {
		Debug.Log("Success : " + arg);

		UnregistionIAP(iap);

		iap.Close();

		OnPurchased();
	}

	void OnAndroidCanceled(InAppPurchase iap, string arg) {
		Debug.Log("Canceled : " + arg);

		UnregistionIAP(iap);

		iap.Close();

		OnFailed();
	}

	void OnAndroidFailed(InAppPurchase iap, string arg) {
		Debug.Log("Failed : " + arg);

		UnregistionIAP(iap);

		iap.Close();

		OnFailed();
	}

	void UnregistionIAP(InAppPurchase iap) {
		iap.onSupported -= OnAndroidSupported;
		iap.onSuccess -= OnAndroidSuccess;
		iap.onFailed -= OnAndroidFailed;
		iap.onCanceled -= OnAndroidCanceled;
	}

	void OnPurchased() {
		if(onPurchased != null) {
			onPurchased(this);
		}
	}

	void OnFailed() {
		if(onFailed != null) {
			onFailed(this);
		}
	}
}
