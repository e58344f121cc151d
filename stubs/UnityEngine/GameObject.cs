// Stand-in for the Unity engine (UnityEngine.GameObject): not the engine itself, only what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool selfActive = true;
        private Transform ownTransform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            tag = "Untagged";
            ownTransform = new Transform();
            Attach(ownTransform);
            EngineHost.Register(this);
            foreach (Type t in components) AddComponent(t);
        }
        private GameObject(bool bare) { }

        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; }
        /// <summary>
        /// Any int is kept as the layer, while Unity accepts only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public bool activeInHierarchy
        {
            get { return selfActive && !destroyed && !isAsset && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        /// <summary>
        /// This is a plain string comparison, so a tag that was never defined just gives false;
        /// Unity reports an error for an undefined tag.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool was = activeInHierarchy;
            selfActive = value;
            bool now = activeInHierarchy;
            if (was != now) OnHierarchyActiveChanged(now);
        }

        public void SetActiveRecursively(bool state)
        {
            bool was = activeInHierarchy;
            SetActiveFlags(this, state);
            bool now = activeInHierarchy;
            if (was != now) OnHierarchyActiveChanged(now);
            else if (now) ActivateChildrenNowActive();
        }
        private static void SetActiveFlags(GameObject go, bool state)
        {
            go.selfActive = state;
            foreach (Transform child in go.transform.children) SetActiveFlags(child.gameObject, state);
        }
        private void ActivateChildrenNowActive()
        {
            foreach (Component c in components.ToArray()) c.OnActiveChanged(true);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.ActivateChildrenNowActive();
        }

        internal void OnHierarchyActiveChanged(bool now)
        {
            foreach (Component c in components.ToArray()) c.OnActiveChanged(now);
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.selfActive) child.gameObject.OnHierarchyActiveChanged(now);
        }

        internal void Attach(Component c)
        {
            c.gameObjectRef = this;
            components.Add(c);
            c.SetNameOnly(name);
        }

        public override string name
        {
            get { return base.name; }
            set { base.name = value; if (components != null) foreach (Component c in components) c.SetNameOnly(value); }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { req.m_Type0, req.m_Type1 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            if (activeInHierarchy) c.OnActiveChanged(true);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }
        public Component[] GetComponents(Type type) { return components.FindAll(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }
        public T[] GetComponents<T>() where T : Component { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)c); }

        public Component GetComponentInChildren(Type type)
        {
            if (activeInHierarchy) { Component c = GetComponent(type); if (c != null) return c; }
            foreach (Transform child in transform.children)
            {
                Component c = child.gameObject.GetComponentInChildren(type);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInChildren<T>() where T : Component { return GetComponentInChildren(typeof(T)) as T; }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var found = new List<Component>();
            CollectInChildren(type, includeInactive, found);
            return found.ToArray();
        }
        private void CollectInChildren(Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(GetComponents(type));
            foreach (Transform child in transform.children) child.gameObject.CollectInChildren(type, includeInactive, found);
        }
        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject go in EngineHost.ActiveGameObjects())
                    if (go.transform.parent == null && go.name == parts[0])
                    {
                        Transform t = go.transform.Find(parts[1]);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (GameObject go in EngineHost.ActiveGameObjects()) if (go.name == name) return go;
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that was never defined simply finds nothing and gives null, whereas Unity
            // throws a UnityException for an undefined tag.
            foreach (GameObject go in EngineHost.ActiveGameObjects()) if (go.tag == tag) return go;
            return null;
        }

        internal GameObject CloneHierarchy(Dictionary<Object, Object> map)
        {
            var clone = new GameObject(true);
            clone.name = name; clone.tag = tag; clone.layer = layer; clone.selfActive = selfActive; clone.hideFlags = hideFlags;
            map[this] = clone;
            foreach (Component c in components)
            {
                if (c.destroyed) continue;
                Component copy = (Component)c.ShallowCopy();
                copy.ResetForClone();
                clone.components.Add(copy);
                copy.gameObjectRef = clone;
                map[c] = copy;
            }
            clone.ownTransform = (Transform)map[transform];
            clone.ownTransform.children = new List<Transform>();
            clone.ownTransform.parentRef = null;
            EngineHost.Register(clone);
            foreach (Transform child in transform.children)
            {
                GameObject childClone = child.gameObject.CloneHierarchy(map);
                childClone.ownTransform.parentRef = clone.ownTransform;
                clone.ownTransform.children.Add(childClone.ownTransform);
            }
            return clone;
        }

        internal void AwakeHierarchy()
        {
            if (activeInHierarchy) OnHierarchyActiveChanged(true);
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
            bool wasActive = activeInHierarchy;
            foreach (Component c in components.ToArray()) c.DestroyComponent(wasActive);
            if (transform.parentRef != null) transform.parentRef.children.Remove(transform);
            destroyed = true;
            EngineHost.Unregister(this);
        }
    }
}
