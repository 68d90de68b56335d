/*
 * Tagged screen with a spawn button that only raises onSpawnClicked. Show opens it through the
 * root state controller, and Hide only turns off its view without changing root states.
 */
using UnityEngine;

public class SpawnScreen : UIController {
    const string TAG = "SpawnScreen";

    public event System.Action onSpawnClicked;
    public UIButton spawnButton;

    public static SpawnScreen Find()
    {
        GameObject gameObject = GameObject.FindWithTag(TAG);

        return gameObject != null ? gameObject.GetComponent<SpawnScreen>() : null;
    }

    void Start()
    {
        spawnButton.onClicked += (button) =>
        {
            if (onSpawnClicked != null)
                onSpawnClicked();
        };
    }

    public void Show()
    {
        UIStatesController root = rootControler as UIStatesController;

        // Shown by the state name "Spawn", not by TAG.
        root.Show("Spawn");
    }

    public void Hide()
    {
        view.show = false;
    }
}
