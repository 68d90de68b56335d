/*
 * Keeps the arrow's title label at a fixed world rotation and moves it by the arrow's direction.
 * It uses horizontPosition when forward lies within 60° of the z axis, as for (0,0,1), and
 * vecticalePosition otherwise, as for (0,-1,0).
 */
using UnityEngine;

public class TitleArrow : AObject
{
    public UIText title;
    public Vector3 horizontPosition;
    public Vector3 vecticalePosition;
    public Vector3 fixedRotation;

    public string text
    {
        set
        {
            title.text = value;
        }
    }

    void LateUpdate()
    {
        title.rotation = Quaternion.Euler(fixedRotation);
        
        // The absolute value treats arrows pointing +z and -z alike.
        if (Mathf.Abs(Vector3.Dot(Vector3.forward, forward)) > 0.5f)
        {
            title.localPosition = horizontPosition;
        }
        else
        {
            title.localPosition = vecticalePosition;
        }
    }

}
