// Stand-in for the Unity engine (UnityEngine.AssetBundle): not the engine itself, only what the game's scripts call.
// A bundle here is a plain text file that names its entries, one a line: "name<TAB>Type", Type being the engine type of
// the entry (Texture2D, AudioClip, Material, GameObject, TextAsset...). The lines after a TextAsset's line that start
// with a tab are its text, one line each (the tab taken off). Load gives a blank placeholder of the entry's type named
// after it, except a TextAsset, which holds its text. For example:
//     Textures/win_stadion	Texture2D
//     assetBundleNames	TextAsset
//     	Sounds/Stadion/cheer
//     	Sounds/Stadion/whistle
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        private readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();
        private readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        private AssetBundle() { }

        /// <summary>The bundle in the file, or null (with an error logged) when there is no such file.</summary>
        public static AssetBundle CreateFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("AssetBundle: no bundle at " + path);
                return null;
            }
            var bundle = new AssetBundle { name = Path.GetFileNameWithoutExtension(path) };
            string entry = null;
            StringBuilder text = null;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.StartsWith("\t"))
                {
                    if (text != null) text.Append(text.Length == 0 ? "" : "\n").Append(line.Substring(1));
                    continue;
                }
                if (text != null) bundle.texts[entry] = text.ToString();
                text = null;
                if (line.Trim().Length == 0) continue;
                string[] parts = line.Split('\t');
                entry = parts[0].Trim();
                string typeName = parts.Length > 1 ? parts[1].Trim() : "Object";
                Type type = typeof(Object).Assembly.GetType("UnityEngine." + typeName) ?? typeof(Object);
                if (!typeof(Object).IsAssignableFrom(type)) type = typeof(Object);
                bundle.types[entry] = type;
                if (type == typeof(TextAsset)) text = new StringBuilder();
            }
            if (text != null) bundle.texts[entry] = text.ToString();
            return bundle;
        }

        /// <summary>The entry of that name, or null.</summary>
        public Object Load(string name)
        {
            Type entryType;
            if (name == null || !types.TryGetValue(name, out entryType)) return null;
            Object asset;
            if (loaded.TryGetValue(name, out asset)) return asset;
            string text;
            if (texts.TryGetValue(name, out text))
            {
                asset = new TextAsset(LastPart(name), new UTF8Encoding(false).GetBytes(text));
            }
            else if (entryType == typeof(Object) || entryType == typeof(GameObject))
            {
                asset = GameObject.CreateAsset(LastPart(name));
            }
            else
            {
                if (entryType == typeof(Texture)) entryType = typeof(Texture2D);
                try { asset = (Object)Activator.CreateInstance(entryType, true); }
                catch (MissingMethodException) { return null; }
                asset.name = LastPart(name);
            }
            loaded[name] = asset;
            return asset;
        }

        /// <summary>Closes the bundle; the objects loaded from it stay unless unloadAllLoadedObjects.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object asset in loaded.Values) DestroyImmediate(asset);
            loaded.Clear();
            types.Clear();
            texts.Clear();
        }

        private static string LastPart(string path) { int i = path.LastIndexOf('/'); return i < 0 ? path : path.Substring(i + 1); }
    }
}
