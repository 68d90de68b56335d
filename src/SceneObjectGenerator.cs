/*
 * Editor tool that scatters random prefabs as children along z across area, centered on its own
 * position. Each object is snapped to the landscape height when a landscape is found. Clear
 * deletes every child.
 */
using UnityEngine;

public class SceneObjectGenerator : AObject
{

    public GameObject[] prefabs;
    public Vector3 rotateVector;
    
    public float area = 10f;
    public float density = 1f;
    public Interval offset = new Interval(0.2f, 0.5f);

    [ContextMenu("Generate")]
    public void Generate()
    {
        float z = 0f;
        var landscape = Landscape.Find();

        while (z < area)
        {
            // The step is added after the area check, so the last object can land up to one step
            // past position.z + area / 2.
            z += offset.random;

            if (Random.value < density)
            {
                var pos = position;
                pos.z = pos.z - area / 2f + z;

                if (landscape != null)
                {
                    pos.y = landscape.GetHeight(pos);
                }

                // rotateVector is scaled by one random angle, so (0,1,0) gives a random turn about
                // y.
                var newObject = (GameObject)Instantiate(prefabs[Random.Range(0, prefabs.Length)], pos, Quaternion.Euler(rotateVector * Random.Range(0f, 360f)));
                newObject.transform.parent = transform;
            }
        }

    }

    [ContextMenu("Clear")]
    public void Clear()
    {
        while (transform.GetChildCount() > 0)
        {
            // Immediate destruction shrinks the child count at once, so index 0 is the next
            // remaining child.
            DestroyImmediate(transform.GetChild(0).gameObject);
        }
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(transform.position, Vector3.one + Vector3.forward * area);
    }

}
