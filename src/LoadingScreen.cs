/*
 * Tagged loading screen that, once shown, cycles an indicator through stateCount states. It
 * advances one step each time more than animationDelay seconds have built up. Find locates it by
 * tag, and Show starts the animation and switches the root state controller to it.
 */
using UnityEngine;

public class LoadingScreen : UIController
{
    const string TAG = "LoadingScreen";

    public UIIndicator indicator;
    public float animationDelay = 0.25f;
    public int stateCount = 4;

    float timer;
    int state;
    bool animate;

    public static LoadingScreen Find()
    {
        GameObject gameObject = GameObject.FindWithTag(TAG);

        return gameObject != null ? gameObject.GetComponent<LoadingScreen>() : null;
    }

    void Update()
    {
        if (animate)
        {
            timer += Time.deltaTime;

            if (timer > animationDelay)
            {
                timer = 0.0f;

                // Post-increment shows the current state and then advances it; the modulo wraps,
                // so 4 states run 0, 1, 2, 3, 0.
                indicator.SetState(state++ % stateCount);
            }
        }
    }

    public void Show()
    {
        UIStatesController root = rootControler as UIStatesController;

        animate = true;
        // Shows the current step at once instead of waiting out the first delay.
        indicator.SetState(state % stateCount);
        root.Show(TAG);
    }
}
