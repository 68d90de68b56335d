/*
 * Drives a Java billing plugin, obtained as a singleton through its static instance method, and
 * maps its named callbacks onto adapter events. Awake gives the GameObject a fixed name as soon as
 * the component is added. Each request method forwards one call by Java method name. The public
 * lowercase callbacks log their argument and, for most of them, raise the matching base
 * notification.
 */
using System;
using UnityEngine;

public class IAPAndroidPrime31Adapter : InAppPurchaseAdapter
{
    #region InAppPurchaseAdapter implementation

    private const string NAME = "IABAndroidManager";
    private const string IN_APP_PURCHASE_CLASS = "com.prime31.IABPlugin";

    #region Methods

    private const string INSTANCE_METHOD = "instance";

    private const string INIT_METHOD = "init";
    private const string PURCHASE_METHOD = "purchaseProduct";
    private const string RESTORE_METHOD = "restoreTransactions";
    private const string STOP_METHOD = "stopService";
    private const string CHECK_BILLING_METHOD = "startCheckBillingAvailableRequest";
    private AndroidJavaObject inAppPurchaseSource;

    private AndroidJavaObject inAppPurchase
    {
        get
        {
            if (inAppPurchaseSource == null)
            {
                AndroidJavaClass pluginClass = new AndroidJavaClass(IN_APP_PURCHASE_CLASS);
                inAppPurchaseSource = pluginClass.CallStatic<AndroidJavaObject>(INSTANCE_METHOD);
            }
            return inAppPurchaseSource;
        }
    }

    private void Awake()
    {
        gameObject.name = NAME;
    }

    public override void Purchase(string productId)
    {
        inAppPurchase.Call(PURCHASE_METHOD, productId);
    }

    public override void Close()
    {
        inAppPurchase.Call(STOP_METHOD);
    }

    /// <summary>
    /// Only this adapter overrides Init; the key is passed straight to the plugin's init method.
    /// </summary>
    public override void Init(string key)
    {
        inAppPurchase.Call(INIT_METHOD, key);
    }

    public override void Restore()
    {
        inAppPurchase.Call(RESTORE_METHOD);
    }

    public override void CheckSupported()
    {
        inAppPurchase.Call(CHECK_BILLING_METHOD);
    }

    #endregion

    #endregion

    #region Callback Methods

    /// <summary>
    /// Only the exact string "1" counts as supported; "0", "true" or any other text reports false,
    /// and a null argument throws.
    /// </summary>
    public void billingSupported(string isSupported)
    {
        Debug.Log("billingSupported : " + isSupported);
        var status = isSupported.Equals("1");
        NotifyOnSupported(status);
    }

    /// <summary>
    /// This callback and purchaseRefunded only log; neither raises an event.
    /// </summary>
    public void purchaseSignatureVerified(string data)
    {
        Debug.Log("purchaseSignatureVerified : " + data);
    }

    public void purchaseSucceeded(string productId)
    {
        Debug.Log("purchaseSucceeded : " + productId);
        NotifyOnSuccess(productId);
    }

    public void purchaseRefunded(string productId)
    {
        Debug.Log("purchaseRefunded : " + productId);
    }

    /// <summary>
    /// The product id is dropped and listeners receive the fixed text "Cancelled", just as
    /// purchaseFailed sends "Failed".
    /// </summary>
    public void purchaseCancelled(string productId)
    {
        Debug.Log("purchaseCancelled : " + productId);
        NotifyOnCanceled("Cancelled");
    }

    public void purchaseFailed(string productId)
    {
        Debug.Log("purchaseFailed : " + productId);
        NotifyOnFailed("Failed");
    }

    /// <summary>
    /// The argument is only logged; reaching this callback reports success, while
    /// transactionRestoreFailed reports failure.
    /// </summary>
    public void transactionsRestored(string empty)
    {
        Debug.Log("transactionsRestored : " + empty);
        NotifyOnTransactionsRestored(true);
    }

    public void transactionRestoreFailed(string error)
    {
        Debug.Log("transactionRestoreFailed : " + error);
        NotifyOnTransactionsRestored(false);
    }

    #endregion
}
