/*
 * Writes the filtered accelerometer vector to the log every frame.
 */
using UnityEngine;

public class LogObject : AObject
{

    public Accelerometer accelerometer;

    void Update()
    {
        Debug.Log(accelerometer.acceleration);
    }

}
