// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Rendering: nothing is drawn; renderers, materials, textures and meshes only keep their state.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Renderer : Component {
		[SerializeField] bool m_Enabled = true;
		public Material sharedMaterial;
		[NonSerialized] Material instance;

		public bool enabled {
			get {return m_Enabled;}
			set {m_Enabled = value;}
		}

		/// <summary>The renderer's own copy of its shared material, made on first use as the engine does.</summary>
		public Material material {
			get {
				if (instance == null) {
					instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
					sharedMaterial = instance;
				}
				return instance;
			}
			set {
				instance = value;
				sharedMaterial = value;
			}
		}

		public Bounds bounds {
			get {return new Bounds(transform.position, transform.lossyScale);}
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset = Vector2.zero;
		public Vector2 mainTextureScale = Vector2.one;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material() {
		}

		public Material(Material source) {
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
			foreach (var pair in source.offsets) {
				offsets[pair.Key] = pair.Value;
			}
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) {
			offsets[propertyName] = offset;
			if (propertyName == "_MainTex") {
				mainTextureOffset = offset;
			}
		}

		public Vector2 GetTextureOffset(string propertyName) {
			Vector2 offset;
			return offsets.TryGetValue(propertyName, out offset) ? offset : Vector2.zero;
		}
	}

	/// <summary>A blank picture: art is not part of this project's code.</summary>
	public class Texture : Object {
		public int width = 1;
		public int height = 1;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Mesh : Object {
		Vector3[] m_Vertices = new Vector3[0];

		public Vector3[] vertices {
			get {return (Vector3[])m_Vertices.Clone();}
			set {m_Vertices = (Vector3[])value.Clone();}
		}

		Vector2[] m_Uv = new Vector2[0];

		public Vector2[] uv {
			get {return (Vector2[])m_Uv.Clone();}
			set {m_Uv = (Vector2[])value.Clone();}
		}

		Color[] m_Colors = new Color[0];

		public Color[] colors {
			get {return (Color[])m_Colors.Clone();}
			set {m_Colors = (Color[])value.Clone();}
		}

		Vector3[] m_Normals = new Vector3[0];

		public Vector3[] normals {
			get {return (Vector3[])m_Normals.Clone();}
			set {m_Normals = (Vector3[])value.Clone();}
		}

		int[] m_Triangles = new int[0];

		public int[] triangles {
			get {return (int[])m_Triangles.Clone();}
			set {m_Triangles = (int[])value.Clone();}
		}

		public int vertexCount {
			get {return m_Vertices.Length;}
		}

		public void Clear() {
			m_Vertices = new Vector3[0];
			m_Uv = new Vector2[0];
			m_Colors = new Color[0];
			m_Normals = new Vector3[0];
			m_Triangles = new int[0];
		}

		/// <summary>Each vertex gets the normalised sum of its triangles' normals.</summary>
		public void RecalculateNormals() {
			Vector3[] n = new Vector3[m_Vertices.Length];
			for (int i = 0; i + 2 < m_Triangles.Length; i += 3) {
				int a = m_Triangles[i], b = m_Triangles[i + 1], c = m_Triangles[i + 2];
				Vector3 face = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
				n[a] += face;
				n[b] += face;
				n[c] += face;
			}
			for (int i = 0; i < n.Length; i++) {
				n[i] = n[i].normalized;
			}
			m_Normals = n;
		}

		public void RecalculateBounds() {
		}
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
		[NonSerialized] Mesh instance;

		/// <summary>The filter's own copy of its shared mesh, made on first use as the engine does.</summary>
		public Mesh mesh {
			get {
				if (instance == null) {
					instance = new Mesh();
					if (sharedMesh != null) {
						instance.vertices = sharedMesh.vertices;
						instance.uv = sharedMesh.uv;
						instance.colors = sharedMesh.colors;
						instance.normals = sharedMesh.normals;
						instance.triangles = sharedMesh.triangles;
					}
					sharedMesh = instance;
				}
				return instance;
			}
			set {
				instance = value;
				sharedMesh = value;
			}
		}
	}
}
