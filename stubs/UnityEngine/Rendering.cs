// Stand-in for the Unity engine (renderers, meshes, materials, shaders, fonts, text and lights): not the engine itself,
// only what the game's scripts call. Plain data holders: nothing is drawn. A mesh computes its bounds from its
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
        public bool useLightProbes { get; set; }
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public bool isVisible { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }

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
        public Material[] materials
        {
            get { Instance(); return sharedMaterials; }
            set { sharedMaterials = value; instanced = true; }
        }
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

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
        public bool updateWhenOffscreen { get; set; }
        public Bounds localBounds { get; set; }
    }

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
        private Vector3[] verts = new Vector3[0], norms = new Vector3[0];
        private Vector4[] tans = new Vector4[0];
        private Vector2[] uv0 = new Vector2[0], uv1s = new Vector2[0], uv2s = new Vector2[0];
        private Color[] cols = new Color[0];
        private List<int[]> subMeshes = new List<int[]> { new int[0] };
        private Bounds box;

        public Mesh() { name = ""; }

        private static T[] Copy<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }

        // The engine hands out and takes copies of the arrays.
        public Vector3[] vertices { get { return Copy(verts); } set { verts = Copy(value); } }
        public Vector3[] normals { get { return Copy(norms); } set { norms = Copy(value); } }
        public Vector4[] tangents { get { return Copy(tans); } set { tans = Copy(value); } }
        public Vector2[] uv { get { return Copy(uv0); } set { uv0 = Copy(value); } }
        public Vector2[] uv1 { get { return Copy(uv1s); } set { uv1s = Copy(value); } }
        public Vector2[] uv2 { get { return Copy(uv2s); } set { uv2s = Copy(value); } }
        public Color[] colors { get { return Copy(cols); } set { cols = Copy(value); } }
        public Color32[] colors32
        {
            get { return Array.ConvertAll(cols, c => new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a))); }
            set { cols = value == null ? new Color[0] : Array.ConvertAll(value, c => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f)); }
        }
        private static byte ToByte(float f) { return (byte)Math.Round(Math.Max(0f, Math.Min(1f, f)) * 255f); }
        public BoneWeight[] boneWeights { get; set; } = new BoneWeight[0];
        public Matrix4x4[] bindposes { get; set; } = new Matrix4x4[0];

        /// <summary>All the triangles of all sub-meshes; setting them makes one sub-mesh and recomputes the bounds, as the engine does.</summary>
        public int[] triangles
        {
            get { var all = new List<int>(); foreach (int[] s in subMeshes) all.AddRange(s); return all.ToArray(); }
            set { subMeshes = new List<int[]> { Copy(value) }; RecalculateBounds(); }
        }
        public int subMeshCount
        {
            get { return subMeshes.Count; }
            set { while (subMeshes.Count < value) subMeshes.Add(new int[0]); if (value >= 0 && subMeshes.Count > value) subMeshes.RemoveRange(value, subMeshes.Count - value); }
        }
        public int[] GetTriangles(int submesh) { return Copy(subMeshes[submesh]); }
        public int[] GetIndices(int submesh) { return GetTriangles(submesh); }
        public void SetTriangles(int[] triangles, int submesh)
        {
            if (submesh >= subMeshes.Count) subMeshCount = submesh + 1;
            subMeshes[submesh] = Copy(triangles);
            RecalculateBounds();
        }
        public void SetIndices(int[] indices, MeshTopology topology, int submesh) { SetTriangles(indices, submesh); }

        public int vertexCount { get { return verts.Length; } }
        public Bounds bounds { get { return box; } set { box = value; } }
        public bool isReadable { get { return true; } }

        public void Clear() { Clear(true); }
        public void Clear(bool keepVertexLayout)
        {
            verts = new Vector3[0]; norms = new Vector3[0]; tans = new Vector4[0];
            uv0 = new Vector2[0]; uv1s = new Vector2[0]; uv2s = new Vector2[0]; cols = new Color[0];
            subMeshes = new List<int[]> { new int[0] };
            box = new Bounds(Vector3.zero, Vector3.zero);
        }
        public void RecalculateBounds()
        {
            if (verts.Length == 0) { box = new Bounds(Vector3.zero, Vector3.zero); return; }
            Vector3 min = verts[0], max = verts[0];
            foreach (Vector3 v in verts) { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
            box = new Bounds((min + max) * 0.5f, max - min);
        }
        public void RecalculateNormals()
        {
            var n = new Vector3[verts.Length];
            for (int i = 0; i < n.Length; i++) n[i] = Vector3.back;
            norms = n;
        }
        public void Optimize() { }
        public void MarkDynamic() { }
        public void UploadMeshData(bool markNoLogerReadable) { }
        public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { CombineMeshes(combine, mergeSubMeshes, true); }
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var v = new List<Vector3>(); var t = new List<int>(); var u = new List<Vector2>(); var c = new List<Color>();
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null) continue;
                int start = v.Count;
                foreach (Vector3 p in ci.mesh.verts) v.Add(useMatrices ? ci.transform.MultiplyPoint(p) : p);
                foreach (int i in ci.mesh.triangles) t.Add(start + i);
                u.AddRange(ci.mesh.uv0); c.AddRange(ci.mesh.cols);
            }
            verts = v.ToArray(); uv0 = u.ToArray(); cols = c.ToArray();
            triangles = t.ToArray();
        }

        internal override Object CloneAsset()
        {
            var copy = (Mesh)base.CloneAsset();
            copy.subMeshes = new List<int[]>(subMeshes);
            return copy;
        }
    }

    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public struct BoneWeight
    {
        public float weight0 { get; set; }
        public float weight1 { get; set; }
        public float weight2 { get; set; }
        public float weight3 { get; set; }
        public int boneIndex0 { get; set; }
        public int boneIndex1 { get; set; }
        public int boneIndex2 { get; set; }
        public int boneIndex3 { get; set; }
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
            lock (found) if (!found.TryGetValue(name, out s)) found[name] = s = new Shader(name);
            return s;
        }
        public bool isSupported { get { return true; } }
        public int maximumLOD { get; set; } = -1;
        public static int globalMaximumLOD { get; set; } = -1;
        public int renderQueue { get { return 2000; } }
        public static int PropertyToID(string name) { return name == null ? 0 : name.GetHashCode(); }
        public static void SetGlobalColor(string propertyName, Color color) { }
        public static void SetGlobalFloat(string propertyName, float value) { }
        public static void SetGlobalVector(string propertyName, Vector4 vec) { }
        public static void SetGlobalTexture(string propertyName, Texture tex) { }
    }

    public class Material : Object
    {
        private Dictionary<string, object> props = new Dictionary<string, object>();
        private int queue = -1;

        /// <summary>A placeholder material (as Resources.Load gives).</summary>
        internal Material() { name = ""; }
        public Material(Shader shader) { this.shader = shader; name = ""; }
        public Material(Material source)
        {
            if (source == null) throw new ArgumentNullException("source");
            shader = source.shader; props = new Dictionary<string, object>(source.props); queue = source.queue; name = source.name;
        }
        /// <summary>Unity 4 accepted a shader's source text; the shader is named after it.</summary>
        public Material(string contents) { shader = Shader.Find(contents); name = ""; }

        public Shader shader { get; set; }
        public int renderQueue { get { return queue >= 0 ? queue : shader != null ? shader.renderQueue : 2000; } set { queue = value; } }
        public string[] shaderKeywords { get; set; } = new string[0];
        public int passCount { get { return 1; } }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        private T Get<T>(string key, T missing) { object v; return props.TryGetValue(key ?? "", out v) && v is T ? (T)v : missing; }
        public bool HasProperty(string propertyName) { return props.ContainsKey(propertyName ?? "") || propertyName == "_Color" || propertyName == "_MainTex"; }

        public void SetColor(string propertyName, Color color) { props[propertyName] = color; }
        /// <summary>An unset colour is white, the default of the shaders' colour properties.</summary>
        public Color GetColor(string propertyName) { return Get(propertyName, new Color(1f, 1f, 1f, 1f)); }
        public void SetFloat(string propertyName, float value) { props[propertyName] = value; }
        public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
        public void SetInt(string propertyName, int value) { props[propertyName] = (float)value; }
        public int GetInt(string propertyName) { return (int)GetFloat(propertyName); }
        public void SetVector(string propertyName, Vector4 vector) { props[propertyName] = vector; }
        public Vector4 GetVector(string propertyName) { return Get(propertyName, new Vector4(0f, 0f, 0f, 0f)); }
        public void SetMatrix(string propertyName, Matrix4x4 matrix) { props[propertyName] = matrix; }
        public Matrix4x4 GetMatrix(string propertyName) { return Get(propertyName, Matrix4x4.identity); }
        public void SetTexture(string propertyName, Texture texture) { props[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
        public void SetTextureOffset(string propertyName, Vector2 offset) { props[propertyName + "\0offset"] = offset; }
        public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "\0offset", new Vector2(0f, 0f)); }
        public void SetTextureScale(string propertyName, Vector2 scale) { props[propertyName + "\0scale"] = scale; }
        public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "\0scale", new Vector2(1f, 1f)); }
        public void CopyPropertiesFromMaterial(Material mat) { if (mat != null) props = new Dictionary<string, object>(mat.props); }
        public void EnableKeyword(string keyword) { }
        public void DisableKeyword(string keyword) { }
        public bool SetPass(int pass) { return true; }
        public void Lerp(Material start, Material end, float t) { CopyPropertiesFromMaterial(t < 0.5f ? start : end); }

        internal override Object CloneAsset()
        {
            var copy = (Material)base.CloneAsset();
            copy.props = new Dictionary<string, object>(props);
            return copy;
        }
    }

    public sealed class PhysicMaterial : Object
    {
        public PhysicMaterial() { name = ""; }
        public PhysicMaterial(string name) { this.name = name; }
        public float dynamicFriction { get; set; } = 0.6f;
        public float staticFriction { get; set; } = 0.6f;
        public float bounciness { get; set; }
    }

    public sealed class Font : Object
    {
        public Font() { name = ""; }
        public Font(string name) { this.name = name; }
        public Material material { get; set; }
        public string[] fontNames { get; set; } = new string[0];
        public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];
        public bool dynamic { get { return false; } }
        public bool HasCharacter(char c) { foreach (CharacterInfo ci in characterInfo) if (ci.index == c) return true; return false; }
        public bool GetCharacterInfo(char ch, out CharacterInfo info) { return GetCharacterInfo(ch, out info, 0, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { return GetCharacterInfo(ch, out info, size, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            foreach (CharacterInfo ci in characterInfo) if (ci.index == ch) { info = ci; return true; }
            info = default(CharacterInfo);
            return false;
        }
        public void RequestCharactersInTexture(string characters) { }
        public void RequestCharactersInTexture(string characters, int size) { }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
    }

    public struct CharacterInfo
    {
        public int index;
        public Rect uv;
        public Rect vert;
        public float width;
        public int size;
        public FontStyle style;
        public bool flipped;
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public float offsetZ { get; set; }
        public TextAlignment alignment { get; set; }
        public TextAnchor anchor { get; set; }
        public float characterSize { get; set; } = 1f;
        public float lineSpacing { get; set; } = 1f;
        public float tabSize { get; set; } = 4f;
        public bool richText { get; set; } = true;
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class GUIElement : Behaviour
    {
        public bool HitTest(Vector3 screenPosition) { return false; }
        public bool HitTest(Vector3 screenPosition, Camera camera) { return false; }
        public Rect GetScreenRect() { return new Rect(0f, 0f, 0f, 0f); }
        public Rect GetScreenRect(Camera camera) { return GetScreenRect(); }
    }

    public sealed class GUIText : GUIElement
    {
        public string text { get; set; } = "";
        public Material material { get; set; } = new Material(Shader.Find("GUI/Text Shader"));
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAlignment alignment { get; set; }
        public TextAnchor anchor { get; set; }
        public float lineSpacing { get; set; } = 1f;
        public float tabSize { get; set; } = 4f;
        public bool richText { get; set; } = true;
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public Vector2 pixelOffset { get; set; }
    }

    public sealed class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset { get; set; }
        public RectOffset border { get; set; } = new RectOffset();
    }

    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }

    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
        public LightShadows shadows { get; set; }
        public float shadowStrength { get; set; } = 1f;
        public int cullingMask { get; set; } = -1;
        public Texture cookie { get; set; }
    }
}
