/*
 * Randomizes the heights of its direct child points, except those listed in ignorePoints, to its
 * own y plus a value drawn from interval. It then rebuilds the road and the landscape height map
 * after the points have moved. It runs at Start when generateAtStart is set, or from the context
 * menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeightGenerator : AObject
{
    public Interval interval;
    public RoadBulder roadBulder;
    public Landscape landscape;
    public List<Transform> ignorePoints;
    public bool generateAtStart;


    void Start()
    {
        if (generateAtStart)
        {
            Generate();
        }
    }

    [ContextMenu("Generate")]
    public void Generate()
    {
        foreach (Transform point in transform)
        {
            if (!ignorePoints.Contains(point))
            {
                var pos = point.position;
                pos.y = position.y + interval.random;
                point.position = pos;
            }
        }

        if (roadBulder != null)
        {
            roadBulder.BuildRoad();
        }

        if (landscape != null)
        {
            landscape.CalculateHeightMap();
        }
    }
}
