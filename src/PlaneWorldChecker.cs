/*
 * Each LateUpdate, while the plane is alive and a world space exists, this explodes the plane if
 * checkHeight is set and its point plus offset is not above the landscape. Otherwise it clamps the
 * plane into the world rectangle, which also zeroes its x. A plane that explodes is not clamped on
 * that frame.
 */
using UnityEngine;

public class PlaneWorldChecker : AObject
{

    public Airplane plane;
    public bool checkHeight;
    public Vector3 offset;

    GameWorldSpace gameWorldSpace;

    void Start()
    {
        gameWorldSpace = GameWorldSpace.Find();
    }

    void LateUpdate()
    {
        if (plane.alive && gameWorldSpace != null)
        {
            var point = plane.position;
            
            if (checkHeight && !gameWorldSpace.CheckHeight(point + offset))
            {
                plane.Explode();
            }
            else
            {
                plane.position = gameWorldSpace.UpdatePosition(point);
            }
        }
    }
}
