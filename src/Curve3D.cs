/*
 * Evaluates a curve through control points, choosing the formula by count: a fixed point, a line,
 * a quadratic Bezier, or chained Catmull-Rom segments. Interp returns positions and Velocity
 * returns derivatives, both for t from 0 to 1.
 */
using UnityEngine;

public class Curve3D  {

	public Vector3[] points{
		get;
		private set;
	}

	/// <summary>
	/// Sums straight distances between consecutive control points, not distances along the
	/// interpolated curve.
	/// </summary>
	public float length{
		get{
			float length=0;
			if (points != null){
				for (int i=0; i<points.Length-1; i++) {
					length += Vector3.Distance (points[i], points[i+1]);
				}
			}
			return length;
		}
	}

	public Curve3D():this(new Vector3[0])
	{
	}

	public Curve3D(Vector3[] points)
	{
		this.points = points;
	}

	public void Update(Vector3[] points)
	{
		this.points = points;
	}

	public Vector3 Interp(float t){
		int count=points != null ? points.Length : 0;
		if (count == 1) { 
			return points [0];
		} else if (count == 2) {
			return Utils.Vector3Lerp (points [0], points [1], t);
		} else if (count == 3) {
			float oneMinusT = 1.0f - t;
			return oneMinusT * oneMinusT * points [0] + 2.0f * oneMinusT * t * points [1] + t * t * points [2];
		} else if (count > 3) {
			int p = count - 3;
			// More than three points give count-3 segments, and the clamp keeps t=1 inside the
			// last one. Example: 6 points and t=0.5 give p=3, i=1, u=0.5, using points 1 to 4.
			int i = Mathf.Min (Mathf.FloorToInt (t * p), p - 1);
			float u = t * p - i;
			
			Vector3 a = points [i];
			Vector3 b = points [i + 1];
			Vector3 c = points [i + 2];
			Vector3 d = points [i + 3];  
			
			// At u=0 this yields b and at u=1 it yields c, so the curve starts at the second point
			// and ends at the next-to-last.
			return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
		} else {
			return Vector3.zero;
		}
	}

	//Возвращает векторную деривативную интерполяцию.
	public Vector3 Velocity(float t)
	{
		int count=points != null ? points.Length : 0;
		if (count == 1)
		{
			return Vector3.zero;
		}
		else if (count == 2)
		{
			return points[1] - points[0];
		}
		else if (count == 3) //QuadraticBezierCurve
		{													
			return ((2f * points[0] - 4f * points[1] + 2f * points[2]) * t + (2f * points[1] - 2f * points[0]));
		}
		else if(count > 3)
		{	
			int p = count-3;
			int i = Mathf.Min(Mathf.FloorToInt(t * p), p - 1);
			float u = t * p - i;

			Vector3 a = points[i];
			Vector3 b = points[i + 1];
			Vector3 c = points[i + 2];
			Vector3 d = points[i + 3];
			
			// Derivative with respect to the local parameter u, not t.
			return  1.5f* (-a + 3f * b - 3f * c + d) * (u * u)+ (2f * a - 5f * b + 4f * c - d) * u  + 0.5f * c -0.5f * a ;
		}
		else
		{
			return Vector3.zero;
		}
	}

	/// <summary>
	/// accuracy must be above zero. With 0.25 it samples t at 0, 0.25, 0.5 and 0.75, then 1, and
	/// sums the chords.
	/// </summary>
	public float GetLengthWithAccuracy(float accuracy)
	{
		float dist=0;
		float maxiter=1/accuracy;
		Vector3 lastpos=Interp(0);
		for(int i=1; i<maxiter; i++){
			Vector3 point=Interp(i*accuracy);
			dist+=Vector3.Distance(point,lastpos);
			lastpos=point;
		}
		dist+=Vector3.Distance(Interp(1),lastpos);
		return dist;
	}
}
