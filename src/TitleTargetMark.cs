/*
 * Keeps a pooled titled arrow for a target until the target reports its destruction. While
 * registered, MarkController asks for GetPosition and calls SetVisibility each LateUpdate. False
 * makes the arrow bob above the target; true is followed by UpdatePosition at the screen edge.
 * Each change of that flag swaps the label between visibleText and invisibleText.
 */
using UnityEngine;

public class TitleTargetMark : Mark
{

    public Target target;
    public TitleArrow arrowPrefab;
    public MarkController markController;
    public string visibleText;
    public string invisibleText;
    public Vector3 offset = Vector3.up;
    public Vector3 animateVector = Vector3.up;
    public float animateSpeed = 1f;

    TitleArrow arrow;
    bool visibility;

    void OnEnable()
    {
        // Start overwrites markController, so this runs before Start only for a controller
        // assigned in the inspector.
        if (markController != null)
        {
            arrow = Instantiate(arrowPrefab, position, rotation);
            markController.AddMark(this);
        }
    }

    void Start()
    {
        markController = MarkController.Find();

        if (markController != null)
        {
            arrow = Instantiate(arrowPrefab, position, rotation);
            markController.AddMark(this);
        }

        // The handler removes the mark from the controller before pooling the arrow.
        target.onDestroyed += OnTargetDestroyed;
    }

    void OnTargetDestroyed(Target target)
    {
        if (markController != null)
        {
            markController.RemoveMark(this);
            Remove(arrow);
        }
    }

    public override void SetVisibility(bool visible)
    {
        if (visibility != visible)
        {
            // The flag value true, passed for off-screen targets, shows invisibleText. Because
            // visibility starts false, the prefab's text stays until the first true call.
            arrow.text = visible ? invisibleText : visibleText;
            visibility = visible;
        }

        if (!visible)
        {
            // For example, with the defaults and PingPong at 0.25, the arrow sits 0.75 units above
            // the target.
            arrow.position = position + offset + animateVector * (-0.5f + Mathf.PingPong(Time.time * animateSpeed, 1f));
            arrow.forward = -offset;
        }
    }

    public override void UpdatePosition(Vector3 point, Vector3 direction)
    {
        arrow.position = point;
        // A direction with zero z counts as backward.
        arrow.forward = direction.z > 0f ? Vector3.forward : Vector3.back;
    }

    public override Vector3 GetPosition()
    {
        // Returns the point halfway to the arrow's rest spot, which is what the controller's
        // on-screen test reads.
        return position + offset / 2f;
    }

    TitleArrow Instantiate(TitleArrow prefab, Vector3 position, Quaternion rotation)
    {
        GameObject go = SceneResources.Pop(prefab.gameObject, position, rotation);
        go.SetActiveRecursively(true);
        return go.GetComponent<TitleArrow>();
    }

    void Remove(TitleArrow element)
    {
        element.gameObject.SetActiveRecursively(false);
        SceneResources.Push(element.gameObject);
    }
}
