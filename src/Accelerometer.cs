/*
 * Smooths device tilt for other components: the raw reading is subtracted from a rest vector, and
 * the result is blended into the public acceleration property with an exponential low-pass filter.
 */
using UnityEngine;

public class Accelerometer : MonoBehaviour
{
    public Vector3 defaultAcceleration = new Vector3(-0.7f, 0f, -0.7f);
    public float filterRatio = 0.4f;

    public Vector3 acceleration { get; private set; }

    void Start()
    {
        // Seeding with an unfiltered reading keeps the filter from easing in from zero.
        acceleration = defaultAcceleration - Input.acceleration;
    }

    void Update()
    {
        ApplyFilter(defaultAcceleration - Input.acceleration);
    }

    public void ApplyFilter(Vector3 vector)
    {
        // Each axis keeps 1 - filterRatio of its old value. For example, ratio 0.4 with old x 1
        // and new x 0 gives 0.6.
        acceleration = new Vector3(
                acceleration.x * (1f - filterRatio) + vector.x * filterRatio,
                acceleration.y * (1f - filterRatio) + vector.y * filterRatio,
                acceleration.z * (1f - filterRatio) + vector.z * filterRatio
            );
    }
}
