/*
 * Defines the playable rectangle in the y–z plane and maps points back into it. Ordinary points
 * are clamped, and their x is zeroed. For portal jumpers, z wraps between two borders around the
 * object's own z. Awake caches the bounds once, so moving the object later leaves them unchanged.
 * CheckHeight asks the landscape whether a point is above ground.
 */
using UnityEngine;

public class GameWorldSpace : AObject
{

    const string TAG = "GameWorldSpace";
    
    public Vector2 area;
    public Vector2 center;
    public float portalBorder;
    public Landscape landscape;

    float left;
    float right;
    float top;
    float bottom;
    float leftPortalBorder;
    float rightPortalBorder;

    public static GameWorldSpace Find()
    {
        var gameObject = GameObject.FindWithTag(TAG);
        return (gameObject != null) ? gameObject.GetComponent<GameWorldSpace>() : null;
    }

    void Awake()
    {
        // center.x shifts the rectangle along z and center.y along y. For example, position z 0,
        // center (0,5) and area (50,20) give left -50, right 50, bottom -15 and top 25.
        var p = position + new Vector3(0f, center.y, center.x);
        left = p.z - area.x;
        right = p.z + area.x;
        top = p.y + area.y;
        bottom = p.y - area.y;

        // The portal borders ignore center and sit symmetrically around position.z.
        leftPortalBorder = position.z - portalBorder;
        rightPortalBorder = position.z + portalBorder;
    }

    public bool CheckHeight(Vector3 point)
    {
        return point.y > landscape.GetHeight(point);
    }

    public Vector3 UpdatePosition(Vector3 point, bool portalJumper = false)
    {
        var p = point;
        
        if (portalJumper)
        {
            if (p.z > rightPortalBorder)
            {
                // The point lands exactly on the opposite border, and any overshoot is dropped.
                p.z = leftPortalBorder;
            }
            else if (p.z < leftPortalBorder)
            {
                p.z = rightPortalBorder;
            }
        }
        else
        {
            // Non-jumpers are pinned to the x = 0 plane as well as clamped.
            p.x = 0f;
            p.y = Mathf.Clamp(p.y, bottom, top);
            p.z = Mathf.Clamp(p.z, left, right);
        }

        return p;
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.cyan;
        // area holds half extents, so it is doubled to draw the full box.
        Gizmos.DrawWireCube(transform.position + new Vector3(0f, center.y, center.x), new Vector3(0f, area.y, area.x) * 2f);

        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(transform.position + Vector3.back * portalBorder, Vector3.up * 20f);
        Gizmos.DrawWireCube(transform.position + Vector3.forward * portalBorder, Vector3.up * 20f);
    }

}
