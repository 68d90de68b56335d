/*
 * Purchase and Close do nothing here. Events are raised only when Canceled, Success or Failed are
 * invoked from outside, each passing its string through unchanged.
 */
using System;

public class IAPiOSAdapter : InAppPurchaseAdapter
{
    #region InAppPurchaseAdapter implementation

    public override void Purchase(string productId)
    {
    }

    public override void Close()
    {
    }

    #endregion

    #region Callback Methods

    public void Canceled(String param)
    {
        NotifyOnCanceled(param);
    }

    public void Success(String param)
    {
        NotifyOnSuccess(param);
    }

    public void Failed(String param)
    {
        NotifyOnFailed(param);
    }

    #endregion
}
