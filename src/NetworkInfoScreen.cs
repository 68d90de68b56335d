/*
 * Tagged screen that shows a single status message while a network game is searched for, connected
 * to or loaded. Find locates it by tag, Show switches the root state controller to it, and the
 * three status methods only set the message text; Default leaves the text unchanged.
 */
using UnityEngine;

public class NetworkInfoScreen : UIController
{
    const string TAG = "NetworkInfoScreen";

    public UIText message;

	// Use this for initialization
	void Start () {
        
	}

    public static NetworkInfoScreen Find()
    {
        GameObject gameObject = GameObject.FindWithTag(TAG);

        return gameObject != null ? gameObject.GetComponent<NetworkInfoScreen>() : null;
    }

    public void Show()
    {
        UIStatesController root = rootControler as UIStatesController;
        
        root.Show(TAG);
    }

    public void Searching()
    {
        message.text = "SEARCHING GAME...";
    }

    public void Connecting()
    {
        message.text = "CONNECTING TO GAME...";
    }

    public void Loading()
    {
        message.text = "LOADING GAME...";
    }

    public void Default()
    {        
    }
}
