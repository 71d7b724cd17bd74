// Stand-in for Unity's Mesh, MeshFilter, Renderer, Material, Texture2D, TextMesh, TextAnchor, TextAlignment and GUI; not Unity itself: nothing is drawn, the values are only kept for the scripts and the host's screen printer.
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class Mesh : Object {
		Vector3[] verts, norms;
		Vector4[] tans;
		Vector2[] uvs;
		Color32[] cols;
		int[] tris;

		public Mesh() {
			Clear();
		}

		// every array is copied on get and on set
		public Vector3[] vertices {
			get { return (Vector3[])verts.Clone(); }
			set { verts = (Vector3[])value.Clone(); }
		}

		public Vector3[] normals {
			get { return (Vector3[])norms.Clone(); }
			set { norms = (Vector3[])value.Clone(); }
		}

		public Vector4[] tangents {
			get { return (Vector4[])tans.Clone(); }
			set { tans = (Vector4[])value.Clone(); }
		}

		public Vector2[] uv {
			get { return (Vector2[])uvs.Clone(); }
			// Any length is accepted here. Unity rejects a uv array whose length differs from the
			// vertex count and logs an error.
			set { uvs = (Vector2[])value.Clone(); }
		}

		public Color32[] colors32 {
			get { return (Color32[])cols.Clone(); }
			set { cols = (Color32[])value.Clone(); }
		}

		public int[] triangles {
			get { return (int[])tris.Clone(); }
			set { tris = (int[])value.Clone(); }
		}

		public void Clear() {
			verts = new Vector3[0];
			norms = new Vector3[0];
			tans = new Vector4[0];
			uvs = new Vector2[0];
			cols = new Color32[0];
			tris = new int[0];
		}

		public void MarkDynamic() {
		}

		/// <summary>
		/// No bounds are kept, so this does nothing. Unity recomputes the bounds from the vertices.
		/// </summary>
		public void RecalculateBounds() {
		}

		internal Mesh Copy() {
			Mesh m = new Mesh();
			m.verts = verts; m.norms = norms; m.tans = tans; m.uvs = uvs; m.cols = cols; m.tris = tris;
			m.name = name;
			return m;
		}
	}

	public sealed class MeshFilter : Component {
		Mesh m;
		bool own;

		public Mesh sharedMesh {
			get { return m; }
			set { m = value; own = false; }
		}

		// the first read makes this filter's own copy of the shared mesh
		public Mesh mesh {
			get {
				if (!own) {
					m = (object)m == null ? new Mesh() : m.Copy();
					own = true;
				}
				return m;
			}
			set { m = value; own = true; }
		}

		internal override void CopyTo(Component c) {
			((MeshFilter)c).m = m;
		}
	}

	public class Renderer : Component {
		bool on = true;
		Material[] mats = new Material[0];
		Material inst;

		public bool enabled {
			get { return on; }
			set { on = value; }
		}

		public Material[] sharedMaterials {
			get { return (Material[])mats.Clone(); }
			set { mats = (Material[])value.Clone(); }
		}

		// this renderer's own copy of its first material
		public Material material {
			get {
				if (mats.Length == 0) mats = new Material[1];
				if ((object)inst == null || (object)mats[0] != (object)inst) {
					inst = (object)mats[0] == null ? new Material() : new Material(mats[0]);
					mats[0] = inst;
				}
				return inst;
			}
		}

		internal override void CopyTo(Component c) {
			Renderer r = (Renderer)c;
			r.on = on;
			r.mats = (Material[])mats.Clone();
		}
	}

	public class Material : Object {
		internal Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		internal Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public Material() {
		}

		internal Material(Material source) {
			name = source.name;
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) {
			offsets[propertyName] = offset;
		}

		public void SetTextureScale(string propertyName, Vector2 scale) {
			scales[propertyName] = scale;
		}
	}

	public class Texture2D : Object {
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum TextAlignment { Left, Center, Right }

	public sealed class TextMesh : Component {
		public string text { get; set; }
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
		public float lineSpacing { get; set; }
		public Color color { get; set; }

		public TextMesh() {
			lineSpacing = 1;
			color = new Color(1, 1, 1);
		}

		internal override void CopyTo(Component c) {
			TextMesh t = (TextMesh)c;
			t.text = text; t.anchor = anchor; t.alignment = alignment; t.lineSpacing = lineSpacing; t.color = color;
		}
	}

	public sealed class GUIStyle {
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
	}

	public sealed class GUISkin {
		GUIStyle style = new GUIStyle();

		public GUIStyle textField {
			get { return style; }
		}
	}

	public class GUI {
		static GUISkin theSkin = new GUISkin();

		public static GUISkin skin {
			get { return theSkin; }
		}

		// no keyboard: the text stays as it was
		public static string TextField(Rect position, string text) {
			return text;
		}
	}
}
