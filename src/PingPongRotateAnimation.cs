/*
 * Swings the object's normal back and forth between two tilts about the x-axis, rotateAngle on
 * either side of its starting normal.
 */
using UnityEngine;

public class PingPongRotateAnimation : AObject {
    Vector3 vectorStart;
    Vector3 vectorEnd;

    public float rotateAngle = 15.0f;
    public float rotateSpeed = 1.0f;

    void Start()
    {
        vectorStart = Quaternion.Euler(Vector3.right * rotateAngle) * normal;
        vectorEnd = Quaternion.Euler(Vector3.left * rotateAngle) * normal;
    }

	void Update () {
        // PingPong maps time to 0, then 1, then back to 0, so at speed 1 a full swing there and
        // back takes 2 seconds.
        normal = Vector3.Slerp(vectorStart, vectorEnd, Mathf.PingPong(Time.time * rotateSpeed, 1.0f));
	}
}
