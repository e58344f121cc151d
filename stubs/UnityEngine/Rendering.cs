// Stand-in for the Unity engine (renderers, meshes, materials, shaders, GUIText): not the engine itself, only what the
// game's scripts call. Plain data holders: nothing is drawn. A mesh computes its bounds from its
// vertices, and a renderer's bounds come from its mesh and transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] shared = new Material[0];
        private bool instanced;

        public bool enabled { get; set; } = true;
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { if (shared.Length == 0) shared = new Material[1]; else shared = (Material[])shared.Clone(); shared[0] = value; instanced = false; }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = value == null ? new Material[0] : (Material[])value.Clone(); instanced = false; }
        }
        /// <summary>This renderer's own copy of its material, made at the first use, as the engine does.</summary>
        public Material material
        {
            get { Instance(); return sharedMaterial; }
            set { sharedMaterial = value; instanced = true; }
        }
        public Material[] materials { get { Instance(); return sharedMaterials; } }
        private void Instance()
        {
            if (instanced) return;
            instanced = true;
            shared = (Material[])shared.Clone();
            for (int i = 0; i < shared.Length; i++)
                if (shared[i] != null) { shared[i] = new Material(shared[i]); shared[i].name = shared[i].name + " (Instance)"; }
        }

        /// <summary>The world bounds of the mesh drawn (its MeshFilter's), or a point at the transform.</summary>
        public virtual Bounds bounds
        {
            get
            {
                MeshFilter filter = gameObject.GetComponent<MeshFilter>();
                Mesh mesh = filter == null ? null : filter.sharedMesh;
                if (mesh == null) return new Bounds(transform.position, Vector3.zero);
                return Physics.WorldBounds(transform, mesh.bounds.center, mesh.bounds.extents);
            }
        }

        internal override void ResetForClone() { base.ResetForClone(); instanced = false; }
    }

    public class MeshRenderer : Renderer { }

    public sealed class MeshFilter : Component
    {
        private Mesh shared;
        private bool instanced;

        public Mesh sharedMesh { get { return shared; } set { shared = value; instanced = false; } }
        /// <summary>This filter's own copy of its mesh, made at the first use, as the engine does.</summary>
        public Mesh mesh
        {
            get
            {
                if (!instanced)
                {
                    shared = shared == null ? new Mesh() : (Mesh)Object.Instantiate(shared);
                    instanced = true;
                }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
        internal override void ResetForClone() { base.ResetForClone(); instanced = false; }
    }

    public sealed class Mesh : Object
    {
        private Vector3[] verts = new Vector3[0];
        private Vector2[] uv0 = new Vector2[0];
        private Color[] cols = new Color[0];
        private int[] tris = new int[0];
        private Bounds box;

        public Mesh() { name = ""; }

        private static T[] Copy<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }

        // The engine hands out and takes copies of the arrays.
        public Vector3[] vertices { get { return Copy(verts); } set { verts = Copy(value); } }
        public Vector2[] uv { get { return Copy(uv0); } set { uv0 = Copy(value); } }
        public Color[] colors { get { return Copy(cols); } set { cols = Copy(value); } }
        public Color32[] colors32
        {
            get { return Array.ConvertAll(cols, c => new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a))); }
            set { cols = value == null ? new Color[0] : Array.ConvertAll(value, c => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f)); }
        }
        private static byte ToByte(float f) { return (byte)Math.Round(Math.Max(0f, Math.Min(1f, f)) * 255f); }

        /// <summary>Setting the triangles recomputes the bounds, as the engine does.</summary>
        public int[] triangles { get { return Copy(tris); } set { tris = Copy(value); RecalculateBounds(); } }

        public int vertexCount { get { return verts.Length; } }
        public Bounds bounds { get { return box; } set { box = value; } }

        public void Clear()
        {
            verts = new Vector3[0]; uv0 = new Vector2[0]; cols = new Color[0]; tris = new int[0];
            box = new Bounds(Vector3.zero, Vector3.zero);
        }
        public void RecalculateBounds()
        {
            if (verts.Length == 0) { box = new Bounds(Vector3.zero, Vector3.zero); return; }
            Vector3 min = verts[0], max = verts[0];
            foreach (Vector3 v in verts) { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
            box = new Bounds((min + max) * 0.5f, max - min);
        }
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

        private Shader(string name) { this.name = name; }

        /// <summary>The shader of that name: every name is found (there is no renderer to lack one).</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            Shader s;
            // Unlike Unity, where Find gives null for a shader it does not have, each new name
            // here creates a shader and caches it, so the same name always gives back the same
            // instance.
            lock (found) if (!found.TryGetValue(name, out s)) found[name] = s = new Shader(name);
            return s;
        }
    }

    public class Material : Object
    {
        private Dictionary<string, object> props = new Dictionary<string, object>();

        /// <summary>A placeholder material (as Resources.Load gives).</summary>
        internal Material() { name = ""; }
        public Material(Shader shader) { this.shader = shader; name = ""; }
        public Material(Material source)
        {
            if (source == null) throw new ArgumentNullException("source");
            shader = source.shader; props = new Dictionary<string, object>(source.props); name = source.name;
        }

        public Shader shader { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        private T Get<T>(string key, T missing) { object v; return props.TryGetValue(key ?? "", out v) && v is T ? (T)v : missing; }

        public void SetColor(string propertyName, Color color) { props[propertyName] = color; }
        /// <summary>An unset colour is white, the default of the shaders' colour properties.</summary>
        public Color GetColor(string propertyName) { return Get(propertyName, new Color(1f, 1f, 1f, 1f)); }
        public void SetFloat(string propertyName, float value) { props[propertyName] = value; }
        public void SetVector(string propertyName, Vector4 vector) { props[propertyName] = vector; }
        public void SetTexture(string propertyName, Texture texture) { props[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
        public void SetTextureOffset(string propertyName, Vector2 offset) { props[propertyName + "\0offset"] = offset; }
        public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "\0offset", new Vector2(0f, 0f)); }
        public void SetTextureScale(string propertyName, Vector2 scale) { props[propertyName + "\0scale"] = scale; }
        public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "\0scale", new Vector2(1f, 1f)); }

        internal override Object CloneAsset()
        {
            var copy = (Material)base.CloneAsset();
            copy.props = new Dictionary<string, object>(props);
            return copy;
        }
    }

    public class GUIElement : Behaviour { }

    public sealed class GUIText : GUIElement
    {
        public string text { get; set; } = "";
        public Material material { get; set; } = new Material(Shader.Find("GUI/Text Shader"));
    }
}
