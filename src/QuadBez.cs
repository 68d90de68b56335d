using UnityEngine;

/// <summary>
/// Quadratic Bezier curve: a Curve3D of three points, which it interpolates as one.
/// </summary>
public class QuadBez : Curve3D {
	public QuadBez() : base(new Vector3[3]) {
	}

	public Vector3 point0 {
		get {return points[0];}
		set {points[0] = value;}
	}

	/// <summary>
	/// The control point the curve bends toward.
	/// </summary>
	public Vector3 point1 {
		get {return points[1];}
		set {points[1] = value;}
	}

	public Vector3 point2 {
		get {return points[2];}
		set {points[2] = value;}
	}
}
