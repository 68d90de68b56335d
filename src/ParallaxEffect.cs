/*
 * Shifts the object along z by ratio times the main camera's z movement since the last frame,
 * eased with SmoothDamp. For example, ratio 0.5 and a 2-unit camera move aim 1 unit further.
 */
using UnityEngine;

public class ParallaxEffect : AObject
{
    public float ratio;

    Transform mainCameraLocation;
    Vector3 previousCameraPosition;
    Vector3 velocity;

    void Start()
    {
        mainCameraLocation = Camera.mainCamera.transform;
        previousCameraPosition = mainCameraLocation.position;
    }

    void LateUpdate()
    {
        float z = mainCameraLocation.position.z - previousCameraPosition.z;
        
        var p = position;
        p.z += z * ratio;

        position = Vector3.SmoothDamp(position, p, ref velocity, Time.deltaTime);

        // Storing the position after the move makes each frame use only that frame's camera delta.
        previousCameraPosition = mainCameraLocation.position;
    }
}
