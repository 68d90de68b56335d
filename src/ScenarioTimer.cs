/*
 * Counts scenario time while not paused and formats it as minutes and seconds.
 */
using UnityEngine;

public class ScenarioTimer : MonoBehaviour
{
    public float value { get; private set; }
    public bool pause;

    public static ScenarioTimer Find()
    {
        return FindObjectOfType(typeof(ScenarioTimer)) as ScenarioTimer;
    }

    void FixedUpdate()
    {
        if(!pause)
            value += Time.deltaTime;
    }

    public override string ToString ()
    {
        // 125.7 s gives minutes 2 and seconds 5, formatted as "02:05".
        int minutes = (int)(value / 60.0f);
        int seconds = (int)(value - 60.0f * minutes);

        string sminutes = (minutes < 10 ? "0" + minutes : minutes.ToString());
        string sseconds = (seconds < 10 ? "0" + seconds : seconds.ToString());

        return sminutes + ":" + sseconds;
    }
}
