/*
 * Component that games talk to for purchases: it holds one adapter, forwards each request to it,
 * and re-raises the adapter's events with itself as the sender. Create reuses any existing
 * instance or builds a new GameObject with the Prime31 adapter attached alongside. InitAdapter
 * must run before events can flow, since that is where the forwarding handlers are attached.
 */
using System;
using UnityEngine;

public class InAppPurchase : MonoBehaviour
{
    public InAppPurchaseAdapter adapter;

    public event Action<InAppPurchase,string> onCanceled;

    public event Action<InAppPurchase,string> onSuccess;

    public event Action<InAppPurchase,string> onFailed;

    public event Action<InAppPurchase,bool> onSupported;

    public event Action<InAppPurchase,bool> onTransactionsRestored;

    public static InAppPurchase Create()
    {
        // An existing instance is returned as found, without checking or replacing its adapter.
        var purchase = FindObjectOfType(typeof(InAppPurchase)) as InAppPurchase;
        if (purchase == null )
        {
            GameObject gameObject = new GameObject("InAppPurchase");
            purchase = gameObject.AddComponent<InAppPurchase>();
            // The adapter sits on the same GameObject, so its Awake renames the object from
            // "InAppPurchase" to the adapter's fixed name.
            purchase.InitAdapter(gameObject.AddComponent<IAPAndroidPrime31Adapter>());
        }
        return purchase;
    }

    /// <summary>
    /// With no adapter, this and the other request methods do nothing and no event follows.
    /// </summary>
    public void Init(string publicKey)
    {
        if (adapter != null)
        {
            adapter.Init(publicKey);
        }
    }

    public void Purchase(string productId)
    {
        if (adapter != null)
        {
            adapter.Purchase(productId);
        }
    }

    public void Close()
    {
        if (adapter != null)
        {
            adapter.Close();
        }
        // Destruction happens even without an adapter; in the Create setup it removes the adapter
        // component too.
        GameObject.Destroy(this.gameObject);
    }

    public void CheckSupported()
    {
        if (adapter != null)
        {
            adapter.CheckSupported();
        }
    }

    public void Restore()
    {
        if (adapter != null)
        {
            adapter.Restore();
        }
    }

    public void InitAdapter(InAppPurchaseAdapter adapter)
    {
        this.adapter = adapter;
        // Each call adds another set of handlers, so calling InitAdapter twice on one adapter
        // forwards every event twice.
        this.adapter.onCanceled += (param) =>
        {
            Debug.Log("InAppPurchase Canceled.");
            if (onCanceled != null)
            {
                onCanceled(this, param);
            }
        };
        this.adapter.onFailed += (param) =>
        {
            Debug.Log("InAppPurchase Failed.");
            if (onFailed != null)
            {
                onFailed(this, param);
            }
        };
        this.adapter.onSuccess += (param) =>
        {
            Debug.Log("InAppPurchase Success.");
            if (onSuccess != null)
            {
                onSuccess(this, param);
            }
        };
        this.adapter.onSupported += (supported) =>
        {
            Debug.Log(string.Format("InAppPurchase {0}.", (supported ? "Supported" : "Unsupported")));
            if (onSupported != null)
            {
                onSupported(this, supported);
            }
        };
        this.adapter.onTransactionsRestored += (restored) =>
        {
            Debug.Log(string.Format("InAppPurchase {0}.", (restored ? "Transactions Restored" : "Transactions Restore Failed")));
            if (onTransactionsRestored != null)
            {
                onTransactionsRestored(this, restored);
            }
        };
    }
}
