// Stand-in for the Unity engine (Component, Behaviour, MonoBehaviour): not the engine itself, only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class Component : Object
    {
        internal GameObject gameObjectRef;
        internal bool awoken;

        public GameObject gameObject { get { return gameObjectRef; } }
        public Transform transform { get { return gameObjectRef == null ? null : gameObjectRef.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return base.name; } set { if (gameObjectRef != null) gameObjectRef.name = value; else base.name = value; } }
        internal void SetNameOnly(string value) { base.name = value; }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return gameObject.GetComponentsInChildren(type, includeInactive); }

        internal virtual void OnActiveChanged(bool active) { awoken = true; }
        internal virtual void ResetForClone() { awoken = false; destroyed = false; }
        internal virtual void DestroyComponent(bool wasActive) { destroyed = true; }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            // Destroying a Transform here destroys its whole game object, where Unity refuses to
            // destroy a Transform and logs an error.
            if (this is Transform) { gameObject.DestroyNow(); return; }
            DestroyComponent(gameObject.activeInHierarchy);
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject != null && gameObject.activeInHierarchy) OnEnabledChanged(value);
            }
        }
        internal virtual void OnEnabledChanged(bool value) { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public bool useGUILayout { get; set; }

        public static void print(object message) { Debug.Log(message); }

        internal override void OnActiveChanged(bool active)
        {
            if (active)
            {
                if (!awoken) { awoken = true; Call("Awake"); if (destroyed) return; }
                if (enabled) Call("OnEnable");
            }
            else
            {
                if (enabled && awoken) Call("OnDisable");
                StopAllCoroutines();
            }
        }

        internal override void OnEnabledChanged(bool value) { Call(value ? "OnEnable" : "OnDisable"); }

        internal override void ResetForClone()
        {
            base.ResetForClone();
            started = false;
            coroutines = new List<Coroutine>();
            EngineHost.KeepSerializedOnly(this);
        }

        internal override void DestroyComponent(bool wasActive)
        {
            if (wasActive && enabled && awoken) Call("OnDisable");
            StopAllCoroutines();
            if (awoken) Call("OnDestroy");
            destroyed = true;
        }

        /// <summary>Calls a message method found by name, as the engine does; a method returning IEnumerator starts as a coroutine.</summary>
        internal void Call(string method, object arg = null)
        {
            MethodInfo m = EngineHost.FindMessage(GetType(), method);
            if (m == null) return;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
            object result;
            try { result = m.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return; }
            var routine = result as IEnumerator;
            if (routine != null) StartCoroutine(routine);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step(Coroutine.Phase.Update);
            return co;
        }
        public void StopAllCoroutines() { foreach (Coroutine co in coroutines.ToArray()) co.Stop(); }
    }
}
