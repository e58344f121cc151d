// Stand-in for the Unity engine (Resources, TextAsset): not the engine itself, only what the game's scripts call.
// A TextAsset is read from the project's own data folder, <output>/Resources (the repo's Resources/ folder, copied
// by the build), trying the text asset extensions the engine knows. Anything else (prefabs, textures, sounds...) is
// a blank placeholder of the asked type named after the last part of its path, unless the host registered an
// asset at that path with HostAssets.Add. A prefab placeholder is a GameObject outside the scene: it runs no
// script and Find does not see it; Instantiate makes a live copy in the scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private byte[] data = new byte[0];

        public TextAsset() { }
        internal TextAsset(string name, byte[] bytes) { this.name = name; data = bytes; }

        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        /// <summary>The extensions a text asset may have, in the order they are tried.</summary>
        internal static readonly string[] TextExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt" };
        private static readonly Dictionary<string, List<Object>> loaded = new Dictionary<string, List<Object>>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path) || systemTypeInstance == null) return null;
            path = Normalize(path);
            if (path.Length == 0) return null;
            Object asset = HostAssets.Find(path, systemTypeInstance);
            if (asset != null) return asset;

            List<Object> atPath;
            if (!loaded.TryGetValue(path, out atPath)) loaded[path] = atPath = new List<Object>();
            atPath.RemoveAll(o => !o);
            foreach (Object o in atPath) { Object m = HostAssets.Match(o, systemTypeInstance); if (m != null) return m; }
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = FindTextFile(path);
                if (file != null) asset = new TextAsset(LastPart(path), File.ReadAllBytes(file));
            }
            if (asset == null) asset = Placeholder(path, systemTypeInstance);
            if (asset != null) atPath.Add(asset is Component ? ((Component)asset).gameObject : asset);
            return asset;
        }

        /// <summary>Every asset of the type in the folder and its subfolders: the text files found there for
        /// TextAsset, else the assets the host registered there.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            path = Normalize(path ?? "");
            var result = new List<Object>(HostAssets.FindAll(path, systemTypeInstance));
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                string dir = path.Length == 0 ? Folder : Path.Combine(Folder, path);
                var files = new List<string>();
                if (Directory.Exists(dir))
                    files.AddRange(Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => TextExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())));
                string single = FindTextFile(path);
                if (single != null) files.Add(single);
                foreach (string f in files.OrderBy(f => f, StringComparer.Ordinal))
                {
                    string rel = Path.GetRelativePath(Folder, f).Replace('\\', '/');
                    rel = rel.Substring(0, rel.Length - Path.GetExtension(rel).Length);
                    result.Add(Load(rel, typeof(TextAsset)));
                }
            }
            return result.ToArray();
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (List<Object> atPath in loaded.Values) atPath.RemoveAll(o => ReferenceEquals(o, assetToUnload) || (assetToUnload is Component && ReferenceEquals(o, ((Component)assetToUnload).gameObject)));
        }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            var all = new List<Object>();
            foreach (List<Object> atPath in loaded.Values)
                foreach (Object o in atPath) { Object m = HostAssets.Match(o, type); if (m != null) all.Add(m); }
            return all.Concat(Object.FindObjectsOfType(type)).Distinct().ToArray();
        }

        /// <summary>The project's data folder: &lt;output&gt;/Resources.</summary>
        internal static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        internal static string Normalize(string path) { return path.Replace('\\', '/').Trim('/'); }
        private static string LastPart(string path) { int i = path.LastIndexOf('/'); return i < 0 ? path : path.Substring(i + 1); }

        private static string FindTextFile(string path)
        {
            if (path.Length == 0) return null;
            foreach (string ext in TextExtensions)
            {
                string f = Path.Combine(Folder, path + ext);
                if (File.Exists(f)) return f;
            }
            return null;
        }

        private static Object Placeholder(string path, Type type)
        {
            string name = LastPart(path);
            if (type == typeof(Object) || type == typeof(GameObject)) return GameObject.CreateAsset(name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                GameObject go = GameObject.CreateAsset(name);
                return go.AddComponent(type);
            }
            if (type == typeof(Texture)) type = typeof(Texture2D);
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
            try
            {
                var o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                return o;
            }
            catch (MissingMethodException) { return null; }
        }

        internal static void Forget() { loaded.Clear(); }
    }

    /// <summary>
    /// Stand-in only, not part of Unity's API: lets the host (GameHost or a test) provide the assets the game loads with
    /// Resources.Load / LoadAll, in place of the placeholders. EngineHost.Reset() forgets them.
    /// </summary>
    public static class HostAssets
    {
        private static readonly List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();

        /// <summary>Registers an asset at a Resources path (e.g. "_managers/SoundsManager"); Load of that path and a type
        /// the asset has (a component type finds the component on a GameObject) returns it, LoadAll of its folder lists it.</summary>
        public static void Add(string path, Object asset)
        {
            path = Resources.Normalize(path);
            assets.RemoveAll(kv => kv.Key == path && ReferenceEquals(kv.Value, asset));
            assets.Add(new KeyValuePair<string, Object>(path, asset));
        }

        /// <summary>A GameObject kept as a prefab: outside the scene, its scripts do not run and Find does not see it;
        /// build it with AddComponent and children made the same way, then Add it or hand it to the game.</summary>
        public static GameObject CreatePrefab(string name) { return GameObject.CreateAsset(name); }

        internal static Object Find(string path, Type type)
        {
            for (int i = assets.Count - 1; i >= 0; i--)
                if (assets[i].Key == path) { Object o = Match(assets[i].Value, type); if (o != null) return o; }
            return null;
        }
        internal static IEnumerable<Object> FindAll(string folder, Type type)
        {
            foreach (var kv in assets)
                if (folder.Length == 0 || kv.Key == folder || kv.Key.StartsWith(folder + "/", StringComparison.Ordinal))
                {
                    Object o = Match(kv.Value, type);
                    if (o != null) yield return o;
                }
        }
        internal static Object Match(Object asset, Type type)
        {
            if (!asset) return null;
            if (type.IsInstanceOfType(asset)) return asset;
            var go = asset as GameObject;
            if (go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return null;
        }

        internal static void Reset() { assets.Clear(); }
    }
}
