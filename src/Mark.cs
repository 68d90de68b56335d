/*
 * Base for the markers that MarkController drives: the hooks do nothing, and GetPosition returns
 * the object's own position.
 */
using UnityEngine;

public class Mark : AObject
{

    public virtual void UpdatePosition(Vector3 point, Vector3 direction)
    {
    }

    public virtual void SetVisibility(bool visible)
    {
    }

    public virtual Vector3 GetPosition()
    {
        return position;
    }

}
