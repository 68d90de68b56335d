/*
 * Marks one road vertex and wraps its transform. AddPoint extends a road by creating the next
 * point distance units ahead along this point's forward, copying its parent, facing and distance,
 * and naming it by the builder's current point count.
 */
using UnityEngine;

public class RoadPoint : MonoBehaviour {

	public float distance=1;

	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere (position, 0.4f);
	}

	public static RoadPoint Create(string name,Vector3 position)
	{
		GameObject point=new GameObject (name);
		point.transform.position = position;
		return point.AddComponent<RoadPoint> ();
	}

	public Vector3 position
	{
		get
		{
			return transform.position;
		}
		set
		{
			transform.position=value;
		}
	}
	

	public Transform parent
	{
		get
		{
			return transform.parent;
		}
		set
		{
			transform.parent=value;
		}
	}

	public Vector3 forward
	{
		get
		{
			return transform.forward;
		}
		set
		{
			transform.forward = value;
		}
	}

	public RoadBulder roadBulder
	{
		get
		{
			// Only a parent carrying RoadBulder counts; otherwise null.
			return parent != null ? parent.GetComponent<RoadBulder>():null;
		}
	}

	public RoadPoint AddPoint()
	{
		RoadPoint point = Create (string.Format ("Point{0}", roadBulder.points.Length), position + forward*distance);
		point.parent = parent;
		point.forward = forward;
		point.distance = distance;
		return point;
	}
}
