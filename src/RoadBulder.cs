/*
 * Builds a flat strip mesh along child RoadPoint positions: BuildRoad passes them to a Curve3D,
 * samples it at even t steps, places two edge vertices across each sample and joins neighbours
 * into quads in local space. The other methods edit the child points, keeping their names Point0,
 * Point1 and so on.
 */
using UnityEngine;

public class RoadBulder : MonoBehaviour {

	public Vector3 normal=Vector3.up;

	public float height=1;
	public float width=0.5f;

	public RoadPoint[] points
	{
		get
		{
			return GetComponentsInChildren<RoadPoint>();
		}
	}

	void Start()
	{
		BuildRoad ();
	}

	void OnDrawGizmos()
	{
		if (points == null) {
			return;
		}
		Gizmos.color = Color.blue;
		for (int i = 0; i < points.Length-1; i++) {
			Gizmos.DrawLine (points [i].position, points [i + 1].position);
		}
	}

    public void BuildRoad()
    {
		RoadPoint[] points = this.points;
		Vector3[] positions = new Vector3 [points.Length];
		for (int i = 0; i < points.Length; i++) {
			positions[i]=points[i].position;
		}

		MeshFilter mf = GetComponent<MeshFilter>();
		mf.sharedMesh=BuildMesh(positions,transform);
    }

    public Mesh BuildMesh(Vector3[] points, Transform location)
	{
		Mesh mesh = new Mesh ();
		Curve3D curve = new Curve3D (points);

		// Sample count is curve length over width, so width spaces the samples. Example: length 10
		// and width 0.5 give 20 samples with a t step of 1/19.
		int count = (int)(curve.length / width);

		if (count > 1) {
			float t = 1.0f / (count-1);
			Segment[] segments = new Segment[count];

			Vector3 direction = (curve.Interp (t) - curve.Interp (0)).normalized;
			for (int i = 0; i < count; i++) {
				Vector3 sectionLocation = curve.Interp (i * t);
				segments [i] = new Segment (sectionLocation, direction, height, normal);
				// Each later sample uses the direction from the sample before it.
				direction = (curve.Interp ((i + 1) % count * t) - curve.Interp (i * t)).normalized;
			}

			Vector3[] vertices = new Vector3[count * 2];
			Vector2[] uvs = new Vector2[count * 2];
			Matrix4x4 worldToLocal = location.worldToLocalMatrix;
			
			for (int i=0; i<count; i++) {
				Segment segment=segments[i];
				vertices[i * 2] = worldToLocal.MultiplyPoint (segment.leftVertex);
				vertices[i * 2 + 1] =worldToLocal.MultiplyPoint(segment.rightVertex);
				// u alternates 0 and 1 per sample, so each quad spans the texture once, mirrored
				// on every other quad.
				uvs[i * 2] = new Vector2 (i % 2, 0);
				uvs[i * 2 + 1] = new Vector2 (i % 2, 1);
			}
			
			int[] triangles = new int[(count - 1) * 2 * 3];
			for (int i=0; i<triangles.Length / 6; i++) {
				// Quad i joins samples i and i+1 as triangles (2i, 2i+1, 2i+2) and (2i+2, 2i+1,
				// 2i+3).
				triangles[i * 6] = i * 2;
				triangles[i * 6 + 1] = i * 2 + 1;
				triangles[i * 6 + 2] = i * 2 + 2;
				triangles[i * 6 + 3] = i * 2 + 2;
				triangles[i * 6 + 4] = i * 2 + 1;
				triangles[i * 6 + 5] = i * 2 + 3;
			}
			
			mesh.vertices = vertices;
			mesh.uv = uvs;
			mesh.triangles = triangles;
			mesh.normals = new Vector3[vertices.Length];
			mesh.RecalculateNormals ();
		}
		return mesh;
	}

    public void AddPoint(Vector3 position)
    {
		RoadPoint point = RoadPoint.Create (string.Format ("Point{0}", points.Length), position);
		point.parent = transform;
    }

	public void RemovePoint(RoadPoint point)
	{
		DestroyImmediate (point.gameObject);
		for (int i=0; i<points.Length; i++) {
			points[i].name=string.Format ("Point{0}", i);
		}
	}

	public void Clear()
	{
		while (transform.GetChildCount () > 0) {
			DestroyImmediate(transform.GetChild(0).gameObject);
		}

		MeshFilter mf = GetComponent<MeshFilter>();
		if (mf != null && mf.sharedMesh != null) {
			mf.sharedMesh.Clear();
		}
	}

	private class Segment
	{
		public Segment(Vector3 location,Vector3 direction,float height,Vector3 normal)
		{
			this.location = location;

			// Rotates direction a quarter turn about normal; with normal up, forward (0,0,1)
			// becomes (1,0,0), so height, not width, sets the road's breadth: height 1 puts the
			// edges 0.5 on either side.
			Quaternion q = Quaternion.Euler (normal * 90);
			rightVertex = location - q * direction * height / 2;
			leftVertex = location + q*direction*height/2;
		}

		public Vector3 location{get;private set;}
		public Vector3 leftVertex{get; private set;}
		public Vector3 rightVertex{get;private set;}
	}

}
