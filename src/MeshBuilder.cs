using UnityEngine;

/// <summary>
/// Builds simple meshes in code.
/// </summary>
public static class MeshBuilder {
	/// <summary>
	/// A white quad of the given size centred on the origin in the x-y plane. uv holds x, y, width
	/// and height of the texture area. Vertices are 0 bottom-left, 1 top-left, 2 top-right and 3
	/// bottom-right.
	/// </summary>
	public static Mesh CreatePlane(Vector2 size, Vector4 uv) {
		float x = size.x / 2f;
		float y = size.y / 2f;
		Mesh mesh = new Mesh();
		mesh.vertices = new Vector3[] {
			new Vector3(-x, -y, 0f),
			new Vector3(-x, y, 0f),
			new Vector3(x, y, 0f),
			new Vector3(x, -y, 0f)
		};
		mesh.uv = new Vector2[] {
			new Vector2(uv.x, uv.y),
			new Vector2(uv.x, uv.y + uv.w),
			new Vector2(uv.x + uv.z, uv.y + uv.w),
			new Vector2(uv.x + uv.z, uv.y)
		};
		mesh.colors = new Color[] {Color.white, Color.white, Color.white, Color.white};
		mesh.triangles = new int[] {0, 1, 2, 0, 2, 3};
		return mesh;
	}
}
