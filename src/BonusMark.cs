/*
 * Keeps a pooled arrow for a bonus and registers it with MarkController until the bonus reports
 * its removal. Each LateUpdate the controller reads GetPosition and then calls SetVisibility. With
 * false, the arrow bobs above the bonus; with true, the arrow is also moved by UpdatePosition to
 * the screen edge. Arrows are taken from SceneResources and pushed back there.
 */
using UnityEngine;

public class BonusMark : Mark
{

    public Bonus bonus;
    public AObject arrowPrefab;
    public MarkController markController;
    public Vector3 offset = Vector3.up;
    public Vector3 animateVector = Vector3.up;
    public float animateSpeed = 1f;

    AObject arrow;

    void OnEnable()
    {
        // Start overwrites markController, so this branch runs on the first enable only if a
        // controller was assigned in the inspector.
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

        // The handler unregisters the mark and returns the arrow to the pool.
        bonus.onRemoved += OnBonusRemoved;
    }

    void OnBonusRemoved(Bonus obj)
    {
        if (markController != null)
        {
            markController.RemoveMark(this);
            Remove(arrow);
        }
    }

    public override void SetVisibility(bool visible)
    {
        if (!visible)
        {
            // PingPong runs from 0 to 1, so the arrow swings between -0.5 and +0.5 of
            // animateVector around position + offset. With the defaults it moves between 0.5 and
            // 1.5 units up.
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
        // This point lies halfway between the bonus and the arrow's rest point, so the default
        // offset gives position + (0, 0.5, 0).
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
