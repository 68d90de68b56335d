/*
 * Keeps a pooled arrow for a target until the target reports its destruction. While registered
 * with MarkController, the mark gets GetPosition, SetVisibility and, off-screen, UpdatePosition
 * calls each LateUpdate. With false, the arrow bobs above the target, pointing along -offset. With
 * true, it sits at the screen edge pointing along z toward the target.
 */
using UnityEngine;

public class TargetMark : Mark
{

    public Target target;
    public AObject arrowPrefab;
    public MarkController markController;
    public Vector3 offset = Vector3.up;
    public Vector3 animateVector = Vector3.up;
    public float animateSpeed = 1f;

    AObject arrow;

    void OnEnable()
    {
        // Start replaces markController with a lookup, so before Start this runs only for a
        // controller assigned in the inspector.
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

        target.onDestroyed += OnTargetDestroyed;
    }

    void OnTargetDestroyed(Target target)
    {
        if (markController != null)
        {
            // The mark is removed from the list first, so the controller stops calling into it
            // before the arrow is pooled.
            markController.RemoveMark(this);
            Remove(arrow);
        }
    }

    public override void SetVisibility(bool visible)
    {
        if (!visible)
        {
            // PingPong runs from 0 to 1, so with the defaults the arrow moves between 0.5 and 1.5
            // units above the target.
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
        // Returns the point halfway to the arrow's rest spot, so the default offset gives position
        // + (0, 0.5, 0).
        return position + offset / 2f;
    }

    AObject Instantiate(AObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject go = SceneResources.Pop(prefab.gameObject, position, rotation);
        go.SetActiveRecursively(true);
        return go.GetComponent<AObject>();
    }

    void Remove(AObject element)
    {
        element.gameObject.SetActiveRecursively(false);
        SceneResources.Push(element.gameObject); 
    }
}
