/*
 * Animates a bonus rising by force per second until it reaches maxHeight, then bobbing between
 * maxHeight and maxHeight plus driftScale. Meanwhile the view sways between tilts rotateAngle
 * degrees either side of its starting up axis. Reset, run on enable and by bonus Init, restarts
 * the rise and may pick a new random height.
 */
using UnityEngine;

public class BonusFlyAnimation : AObject {
    public Transform view;
    public Vector3 force;
    public float maxHeight;
    public bool randomHeight;
    public Interval heightInterval;
    public float rotateAngle = 15;
    public float rotateSpeed = 1;
    public float driftSpeed = 1;
    public float driftScale = 1;

    private Vector3 vectorStart;
    private Vector3 vectorEnd;
    private float timer;
    private State state;

    void OnEnable() {
        Reset();
    }

    void Start() {
        // Both tilts come from the starting orientation, taken before Update starts overwriting
        // view.up.
        vectorStart = Quaternion.Euler(Vector3.right * rotateAngle) * view.up;
        vectorEnd = Quaternion.Euler(Vector3.left * rotateAngle) * view.up;
    }

    void Update() {
        switch (state) {
            case State.Up:
                if (position.y < maxHeight) {
                    position += force * Time.deltaTime;
                } else {
                    state = State.Drift;
                }
                break;
            case State.Drift:
                Vector3 current = position;
                timer += Time.deltaTime * driftSpeed;
                // Abs keeps the bob above maxHeight: with driftScale 1 the height goes from
                // maxHeight to maxHeight+1 and back every pi units of timer.
                current.y = maxHeight + Mathf.Abs(Mathf.Sin(timer)) * driftScale;
                position = current;
                break;
        }
        view.up = Vector3.Slerp(vectorStart, vectorEnd, Mathf.PingPong(Time.time * rotateSpeed, 1f));
    }

    public void Reset() {
        timer = 0;
        if (randomHeight) {
            maxHeight = heightInterval.random;
        }
        state = State.Up;
    }

    public enum State {
        Up,
        Drift
    }
}
