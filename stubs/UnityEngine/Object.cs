// Stand-in for the Unity engine (UnityEngine.Object): not the engine itself, only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, NotEditable = 8 }

    public class Object
    {
        internal bool destroyed;
        internal bool dontDestroyOnLoad;
        private string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public HideFlags hideFlags { get; set; }

        public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }

        private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>Destroys at the end of the frame (or after t seconds), as the engine does.</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineHost.ScheduleDestroy(obj, Time.time + t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // The allowDestroyingAssets argument is ignored here, so any object that is not
            // already destroyed is marked destroyed. Unity instead refuses to destroy an asset
            // unless that argument is true.
            if (IsNull(obj)) return;
            obj.DestroyNow();
        }
        internal virtual void DestroyNow() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) return;
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
            target.dontDestroyOnLoad = true;
        }

        public static Object Instantiate(Object original) { return Instantiate(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate(original, (Vector3?)position, (Quaternion?)rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        private static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The thing you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone = source.CloneHierarchy(map);
            clone.name = source.name + "(Clone)";
            foreach (Object o in map.Values) RemapReferences(o, map);
            if (position.HasValue) clone.transform.position = position.Value;
            if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            clone.AwakeHierarchy();
            return original is GameObject ? clone : map[original];
        }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
        /// <summary>Instantiate's copy of an object that is not part of a scene (an asset); types holding mutable state copy it.</summary>
        internal virtual Object CloneAsset() { return (Object)MemberwiseClone(); }

        private static void RemapReferences(Object o, Dictionary<Object, Object> map)
        {
            if (!(o is Component)) return;
            for (Type t = o.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                if (t.Assembly == typeof(Object).Assembly) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only fields whose type is an Object are remapped, so an array or list that
                    // holds references into the copied hierarchy keeps pointing at the originals.
                    // Unity also remaps such references inside serialized collections.
                    if (!typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                    var v = f.GetValue(o) as Object;
                    Object mapped;
                    if (v != null && map.TryGetValue(v, out mapped)) f.SetValue(o, mapped);
                }
            }
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in EngineHost.LiveObjects(type)) return o;
            return null;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>(EngineHost.LiveObjects(type));
            var array = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(array);
            return array;
        }
    }
}
