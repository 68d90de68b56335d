/*
 * Marks a support box with an arrow made by plain Instantiate rather than taken from the pool. The
 * arrow is shown or hidden as this component is enabled or disabled. The tracked point is the box
 * itself until the box has an airplane; after that it is the box's destination point, in both
 * GetPosition and the bobbing placement.
 */
using UnityEngine;

public class SupportBoxMark : Mark
{

    public SupportBox supportBox;
    public AObject arrowPrefab;
    public MarkController markController;
    public Vector3 offset = Vector3.up;
    public Vector3 animateVector = Vector3.up;
    public float animateSpeed = 1f;

    AObject arrow;

    void OnEnable()
    {
        // On the first enable Start has not run yet, so arrow is still null here.
        if (arrow != null)
        {
            arrow.show = true;
        }
    }

    void Start()
    {
        markController = MarkController.Find();

        if (markController != null)
        {
            var g = (GameObject)Instantiate(arrowPrefab.gameObject, position, rotation);
            arrow = g.GetComponent<AObject>();
            markController.AddMark(this);
        }
    }

    void OnDisable()
    {
        if (arrow != null)
        {
            arrow.show = false;
        }
    }

    public override void SetVisibility(bool visible)
    {
        if (!visible)
        {
            // Bobs the arrow above whichever point GetPosition currently tracks.
            var targetPosition = supportBox.airplane == null ? supportBox.position : supportBox.destinationPoint.position;

            arrow.position = targetPosition + offset + animateVector * (-0.5f + Mathf.PingPong(Time.time * animateSpeed, 1f));
            arrow.forward = -offset;
        }
    }

    public override void UpdatePosition(Vector3 point, Vector3 direction)
    {
        arrow.position = point;
        arrow.forward = direction.z > 0f ? Vector3.forward : Vector3.back;
    }

    public override Vector3 GetPosition()
    {
        // Uses the same target as SetVisibility, raised by half the offset.
        return (supportBox.airplane == null ? supportBox.position : supportBox.destinationPoint.position) + offset / 2f;
    }
}
