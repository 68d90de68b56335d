// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// Rendering: nothing is drawn; renderers, materials, textures and meshes only keep their state.
using System;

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
	}

	public class MeshRenderer : Renderer {
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset = Vector2.zero;
		public Vector2 mainTextureScale = Vector2.one;

		public Material() {
		}

		public Material(Material source) {
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) {
			if (propertyName == "_MainTex") {
				mainTextureOffset = offset;
			}
		}
	}

	/// <summary>A blank picture: art is not part of this project's code.</summary>
	public class Texture : Object {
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

		public Vector3[] normals {
			set {}
		}

		public int[] triangles {
			set {}
		}

		public void Clear() {
			m_Vertices = new Vector3[0];
			m_Uv = new Vector2[0];
			m_Colors = new Color[0];
		}

		public void RecalculateNormals() {
		}
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;

		public Mesh mesh {
			set {sharedMesh = value;}
		}
	}
}
