/*
 * Simulates a store in the editor: a purchase reports success after a delay, support is always
 * reported, and Close and Restore only log.
 */
using UnityEngine;

public class IAPEditorAdapter : InAppPurchaseAdapter
{
    private const float DELAY = 1f;
    private bool waitingSuccess;
    private float timer;
    private string id;

    private void Update()
    {
        if (waitingSuccess)
        {
            // Adds the fixed step each frame, not the frame time, so with a 0.02 step success
            // fires after about 50 frames whatever the frame rate.
            timer += Time.fixedDeltaTime;
            if (timer > DELAY)
            {
                waitingSuccess = false;
                timer = 0f;
                NotifyOnSuccess(id);
            }
        }
    }

    public override void Purchase(string productId)
    {
        Debug.Log(string.Format("Purchase : {0}", productId));
        // A second Purchase before the delay ends replaces the id and keeps the timer that is
        // already running.
        id = productId;
        waitingSuccess = true;
    }

    public override void Close()
    {
        Debug.Log("Close InAppPurchase.");
    }

    public override void Restore()
    {
        Debug.Log("Restore InAppPurchase.");
    }

    public override void CheckSupported()
    {
        NotifyOnSupported(true);
    }
}
