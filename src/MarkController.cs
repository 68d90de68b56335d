/*
 * Keeps a list of registered marks and, each LateUpdate, checks whether each mark's point lies
 * inside the camera's z range. Points inside, and any point while no player plane is set, get
 * SetVisibility(false). Points outside get SetVisibility(true) and then UpdatePosition with a spot
 * on the screen edge. That spot is where the line from the plane toward the point meets a border
 * pulled inward by offset. The camera's half extents are read once in Start from the main camera's
 * orthographic size.
 */
using System.Collections.Generic;
using UnityEngine;


public class MarkController : PlayerListener
{

    const string TAG = "MarkController";

    public float offset = 10f;
    public Airplane playerPlane;

    Transform cameraLocation;
    Vector2 cameraScreenSize;
    List<Mark> marks = new List<Mark>();

    public float leftBorder
    {
        get
        {
            return cameraLocation.position.z - cameraScreenSize.x;
        }
    }

    public float rightBorder
    {
        get
        {
            return cameraLocation.position.z + cameraScreenSize.x;   
        }
    }
    
    public static MarkController Find()
    {
        return (MarkController)FindObjectOfType(typeof(MarkController));
    }

    void Start()
    {
        var cam = Camera.mainCamera;

        if (cam != null)
        {
            // The screen aspect ratio turns the vertical size into the horizontal one.
            float ratio = (float)Screen.width / (float)Screen.height;

            cameraLocation = cam.transform;
            cameraScreenSize.y = cam.orthographicSize * 2f;
            cameraScreenSize.x = cameraScreenSize.y * ratio;
            // The results are half extents. For example, orthographic size 10 on a 1920×1080
            // screen gives y 10 and x about 17.8.
            cameraScreenSize /= 2f;
        }
    }

    void LateUpdate()
    {
        for (int i = 0; i < marks.Count; i++)
        {
            var mark = marks[i];
            var point = mark.GetPosition();

            if (playerPlane == null || Contain(point))
            {
                // SetVisibility is called before UpdatePosition, so a mark can switch state before
                // it is placed.
                mark.SetVisibility(false);
            }
            else
            {
                mark.SetVisibility(true);
                var ray = new Ray(playerPlane.position, point - playerPlane.position);
                var iPoint = GetIntersectPoint(ray);
                mark.UpdatePosition(iPoint, ray.direction);
            }
        }
    }

    public override void OnUnitSet(Airplane plane)
    {
        playerPlane = plane;
    }

    public void AddMark(Mark mark)
    {
        marks.Add(mark);
    }

    public void RemoveMark(Mark mark)
    {
        marks.Remove(mark);
    }

    Vector3 GetIntersectPoint(Ray ray)
    {
        // Uses the right border when the ray heads toward +z, otherwise the left, moved inward by
        // offset. With camera z 0, half width 17.8 and offset 10, that gives 7.8 or -7.8.
        float z = ray.direction.z > 0f ? rightBorder - offset : leftBorder + offset;
        float y = GetY(ray, z);
        return new Vector3(0f, y, z);
    }

    float GetY(Ray ray, float z)
    {
        var o = ray.origin;
        var d = ray.direction;
        // Gives the height of the ray's line at that z. For example, origin (0,0,0), direction
        // (0,1,2) and z 8 give y 4.
        return (z - o.z) * d.y / d.z + o.y;
    }

    bool Contain(Vector3 point)
    {
        // Only z is compared, so a point above or below the view still counts as inside.
        return point.z > leftBorder && point.z < rightBorder;
    }

    void OnDrawGizmosSelected()
    {
        if (cameraLocation != null)
        {
            Gizmos.color = Color.cyan;

            var center = cameraLocation.position;
            center.x = 0f;

            Gizmos.DrawWireCube(center, new Vector3(0f, cameraScreenSize.y * 2f - offset * 2f, cameraScreenSize.x * 2f - offset * 2f));
        }
    }

}
