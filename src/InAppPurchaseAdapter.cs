/*
 * Base for platform adapters: it defines the request methods and five events, which subclasses
 * raise only through the protected Notify methods. Init, Restore and CheckSupported default to
 * doing nothing, while Purchase and Close must be implemented.
 */
using System;
using UnityEngine;

public abstract class InAppPurchaseAdapter : MonoBehaviour
{
    #region Events

    public event Action<string> onSuccess;

    public event Action<string> onCanceled;

    public event Action<string> onFailed;

    public event Action<bool> onSupported;

    public event Action<bool> onTransactionsRestored;

    #endregion

    public virtual void Init(string key)
    {
    }

    public abstract void Purchase(string productId);

    public virtual void Restore()
    {
    }

    public abstract void Close();

    public virtual void CheckSupported()
    {
    }

    /// <summary>
    /// Each Notify method does nothing when no handler is subscribed, so a result arriving before
    /// InitAdapter runs is dropped.
    /// </summary>
    protected void NotifyOnCanceled(string param)
    {
       if (onCanceled != null)
        {
            onCanceled(param);
        }
    }
    protected void NotifyOnSuccess(string param)
    {
        if (onSuccess != null)
        {
            onSuccess(param);
        }
    }

    protected void NotifyOnFailed(string param)
    {
        if (onFailed != null)
        {
            onFailed(param);
        }
    }

    protected void NotifyOnSupported(bool supported)
    {
        if (onSupported != null)
        {
            onSupported(supported);
        }
    }

    protected void NotifyOnTransactionsRestored(bool restored)
    {
        if (onTransactionsRestored != null)
        {
            onTransactionsRestored(restored);
        }
    }
}
