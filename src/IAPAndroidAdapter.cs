/*
 * Bridges purchase requests to a Java in-app purchase object on Android and turns named callbacks
 * back into adapter events. The Java object is built on first use with the current Unity activity
 * and this GameObject's name, then reused for every later call. Requests go out through Call by
 * Java method name. Results come back through the private callback methods, which forward to the
 * base class notifications.
 */
using UnityEngine;

public class IAPAndroidAdapter : InAppPurchaseAdapter
{
    private const string IN_APP_PURCHASE_CLASS = "com.inappurchase.InAppPurchase";

    #region Methods

    private const string RESTORE_METHOD = "Restore";
    private const string PURCHASE_METHOD = "Purchase";
    private const string CLOSE_METHOD = "Close";
    private const string CHECK_BILLING_METHOD = "CheckBillingSupported";
    private AndroidJavaObject inAppPurchaseSource;
    private string productId;

    #endregion

    /// <summary>
    /// Built lazily, so the GameObject name is captured at first access; renaming the object
    /// afterwards does not reach the Java side.
    /// </summary>
    private AndroidJavaObject inAppPurchase
    {
        get
        {
            if (inAppPurchaseSource == null)
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                inAppPurchaseSource = new AndroidJavaObject(IN_APP_PURCHASE_CLASS, currentActivity, gameObject.name);
            }
            return inAppPurchaseSource;
        }
    }

    public override void Purchase(string productId)
    {
        this.productId = productId;
        inAppPurchase.Call<bool>(PURCHASE_METHOD, productId);
    }

    public override void Close()
    {
        inAppPurchase.Call(CLOSE_METHOD);
    }

    public override void Restore()
    {
        inAppPurchase.Call<bool>(RESTORE_METHOD);
    }

    public override void CheckSupported()
    {
        inAppPurchase.Call<bool>(CHECK_BILLING_METHOD);
    }

    /// <summary>
    /// Values count up from 0, so RESULT_ITEM_UNAVAILABLE is 4 and RESULT_DISCONNECT is 8.
    /// </summary>
    public enum ResponseCode
    {
        RESULT_OK = 0,
        RESULT_USER_CANCELED,
        RESULT_SERVICE_UNAVAILABLE,
        RESULT_BILLING_UNAVAILABLE,
        RESULT_ITEM_UNAVAILABLE,
        RESULT_DEVELOPER_ERROR,
        RESULT_ERROR,
        RESULT_NO,
        RESULT_DISCONNECT,
    }

    #region Callback Methods

    /// <summary>
    /// No shown C# calls these private methods; Unity can invoke MonoBehaviour methods by name as
    /// messages, which is how they can be reached.
    /// </summary>
    private void Success(string itemName)
    {
        NotifyOnSuccess(itemName);
    }

    private void Failed(string responseCode)
    {
        NotifyOnFailed(responseCode);
    }

    /// <summary>
    /// The response code is ignored here and in Unsupported; which method is invoked alone decides
    /// the reported flag.
    /// </summary>
    private void Supported(string responseCode)
    {
        NotifyOnSupported(true);
    }

    private void Unsupported(string responseCode)
    {
        NotifyOnSupported(false);
    }

    #endregion
}
