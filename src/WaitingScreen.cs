/*
 * Tagged waiting screen that cycles an indicator while shown, in the same way as the loading
 * screen, and stops animating when closed through the root controller's Back.
 */
using UnityEngine;

public class WaitingScreen : UIController {
    const string TAG = "WaitingScreen";

    public UIIndicator indicator;
    public float animationDelay = 0.25f;
    public int stateCount = 4;

    float timer;
    int state;
    bool animate;
    /// <summary>
    /// A fixed step of 1/30 s per frame rather than real elapsed time: with a delay of 0.25, the
    /// indicator advances every 8 frames.
    /// </summary>
    float deltaTime = 1.0f / 30.0f;

    public static WaitingScreen Find()
    {
        GameObject gameObject = GameObject.FindWithTag(TAG);

        return gameObject != null ? gameObject.GetComponent<WaitingScreen>() : null;
    }

    void Update()
    {
        if (animate)
        {
            timer += deltaTime;

            if (timer > animationDelay)
            {
                timer = 0.0f;

                indicator.SetState(state++ % stateCount);
            }
        }
    }

    public void Show()
    {
        UIStatesController root = rootControler as UIStatesController;

        animate = true;
        // The state carries over between shows, so reopening the screen continues the cycle where
        // it stopped.
        indicator.SetState(state % stateCount);
        root.Show(TAG);
    }

    public void Close()
    {
        UIStatesController root = rootControler as UIStatesController;

        animate = false;
        root.Back();
    }
}
