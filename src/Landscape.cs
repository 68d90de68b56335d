/*
 * Turns its child points, taken in hierarchy order, into a polyline in the y–z plane. It samples
 * that polyline's height every 0.1 units of z into heightMap, and GetHeight then reads the nearest
 * sample. The map and its start offset are public serialized fields, so a map built from the
 * context menu in the editor stays with the scene. Otherwise it is built at Start when
 * calculateAtStart is set.
 */
using UnityEngine;

public class Landscape : MonoBehaviour
{

    class Segment
    {
        public Vector3 leftPoint;
        public Vector3 rightPoint;

        private float lenght;

        public Segment(Vector3 leftPoint, Vector3 rightPoint)
        {
            this.leftPoint = leftPoint;
            this.rightPoint = rightPoint;

            // Interp and Contains expect leftPoint.z to be at most rightPoint.z, so children
            // should be ordered by increasing z.
            this.lenght = rightPoint.z - leftPoint.z;
        }

        public Vector3 Interp(float z)
        {
            // The fraction is taken along z. For example, left (0,2,0) and right (0,4,5) at z 2.5
            // give 0.5 and height 3.
            return Utils.Vector3Lerp(leftPoint, rightPoint, (z - leftPoint.z)/ lenght);
        }

        public bool Contains(float z)
        {
            return leftPoint.z <= z && rightPoint.z >= z;
        }
    }

    private const float ACCURACY = 0.1f;
    private const string TAG = "Landscape";

    public float heightOffset;
    public bool calculateAtStart;

    [HideInInspector]
    public float[] heightMap;
    [HideInInspector]
    public float offset;

    Vector3[] childrenPosition
    {
        get
        {
            var t = transform;
            var v = new Vector3[t.GetChildCount()];
            for (int i = 0; i < v.Length; i++)
            {
                v[i] = t.GetChild(i).position;
            }
            return v;
        }
    }

    public static Landscape Find()
    {
        var gameObject = GameObject.FindWithTag(TAG);
        return (gameObject != null) ? gameObject.GetComponent<Landscape>() : null;
    }

    void Start()
    {
        if (calculateAtStart)
        {
            CalculateHeightMap();
        }
    }

    [ContextMenu("Calculate HeightMap")]
    public void CalculateHeightMap()
    {
        var s = GetSegments(childrenPosition);
        heightMap = GetHeightMap(s, ACCURACY, ref this.offset);
    }

    Segment[] GetSegments(Vector3[] points)
    {
        var pointsCount = points.Length;
        // Consecutive children are paired, so n points give n - 1 segments.
        var result = new Segment[pointsCount - 1];

        for (int i = 0; i < result.Length; i++)
        {
            result[i] = new Segment(points[i], points[i+1]);
        }

        return result;
    }

    float[] GetHeightMap(Segment[] segments, float accuracy, ref float offset)
    {
        if (segments.Length > 0)
        {
            // The sample count is the z span divided by 0.1, truncated. For example, children at z
            // 0, 5 and 10 give 100 samples covering z 0 to 9.9.
            int len = (int)((segments[segments.Length-1].rightPoint.z - segments[0].leftPoint.z) / ACCURACY);
            offset = segments[0].leftPoint.z;

            var result = new float[len];

            for (int i = 0; i < len; i++)
            {
                float z = offset + accuracy * i;

                foreach (var s in segments)
                {
                    // Contains is inclusive, so a shared end point takes the first segment holding
                    // it. A sample that no segment holds stays 0.
                    if (s.Contains(z))
                    {
                        result[i] = s.Interp(z).y;
                        break;
                    }
                }
            }

            return result;
        }
        return new float[0];
    }

    public float GetHeight(Vector3 point)
    {
        // Takes the nearest sample with clamping, so points before the first child or past the
        // last use the edge heights. For example, offset 0 and z 3.04 give index 30.
        int index = Mathf.Clamp(Utils.RoundToInt((point.z - offset) / ACCURACY), 0, heightMap.Length - 1);
        return heightMap[index] + heightOffset;
    }

    void OnDrawGizmosSelected()
    {
        if (heightMap == null)
        {
            return;
        }

        Gizmos.color = Color.cyan;

        var t = transform;

        for (int i = 0; i < heightMap.Length; i++)
        {
            var p = t.position;
            p.z = offset + i * ACCURACY;
            p.y = heightMap[i] + heightOffset;

            Gizmos.DrawCube(p, Vector3.one * ACCURACY);
        }
    }

}
