/*
 * Builds its own quad mesh at Awake and keeps copies of its colors, vertices and UVs. Each setter
 * edits those arrays and then assigns them back to the mesh.
 */
using UnityEngine;

public class Sprite : AObject
{
	public Vector2 size = Vector2.one;

	private Mesh mesh;
	private Color[] colors;
	private Vector3[] vertices;
	private Vector2[] uv;
	private MeshRenderer meshRendererCache;

	/// <summary>
	/// Looked up once on first use and then cached.
	/// </summary>
	private MeshRenderer meshRenderer
	{
		get
		{
			if(meshRendererCache == null) {
				meshRendererCache = GetComponent<MeshRenderer>();
			}
			return meshRendererCache;
		}
	}

	private void Awake()
	{
		mesh = MeshBuilder.CreatePlane(size, new Vector4(0, 0, 1, 1));
		colors = mesh.colors;
		vertices = mesh.vertices;
		uv = mesh.uv;
		MeshFilter meshFilter = GetComponent<MeshFilter>();
		if(meshFilter != null) {
			meshFilter.mesh = mesh;
		}
	}

	public void SetColor(Color value)
	{
		for(int i = 0; i < colors.Length; i++) {
			colors[i] = value;
		}
		// The array has to be assigned back, because editing the kept copy alone does not change
		// the mesh.
		mesh.colors = colors;
	}

	public void SetSize(Vector2 value)
	{
		// Vertex 0 is bottom-left, 1 top-left, 2 top-right and 3 bottom-right, so the quad stays
		// centred on the object.
		vertices[0].x = vertices[1].x = -value.x / 2;
		vertices[2].x = vertices[3].x = value.x / 2;
		vertices[0].y = vertices[3].y = -value.y / 2;
		vertices[1].y = vertices[2].y = value.y / 2;
		mesh.vertices = vertices;
	}

	public void UpdateUV(Rect value)
	{
		uv[0].x = uv[1].x = value.x;
		uv[0].y = uv[3].y = value.y;
		uv[1].y = uv[2].y = value.y + value.height;
		uv[2].x = uv[3].x = value.x + value.width;
		mesh.uv = uv;
	}

	public void SetVisibility(bool value)
	{
		meshRenderer.enabled = value;
	}
}
