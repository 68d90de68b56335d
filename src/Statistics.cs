/*
 * Base for the tagged statistics screen: Find locates it by tag, and Show(scenario) does nothing
 * unless a subclass overrides it.
 */
using UnityEngine;

public class Statistics : UIController  {
    const string TAG = "Statistics";

    public static Statistics Find()
    {
        GameObject gameObject = GameObject.FindWithTag(TAG);

        return gameObject != null ? gameObject.GetComponent<Statistics>() : null;
    }

    public virtual void Show(Scenario scenario)
    {     
    }    
}
