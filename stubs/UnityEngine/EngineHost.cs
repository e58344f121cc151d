// Stand-in for the Unity engine's player loop: not part of Unity's API. The host program (GameHost or a test)
// fills SceneBuilder, loads the first scene and calls Frame() once per frame, as the engine's native loop would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Builds a scene's root objects by name; scenes themselves are not written.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>The build's scene list; a scene's index is Application.loadedLevel.</summary>
        public static string[] SceneNames = new string[0];
        /// <summary>Seconds of game time one frame takes, before Time.timeScale.</summary>
        public static float FrameTime = 1f / 30f;
        public static bool QuitRequested { get; internal set; }

        internal static string PendingLevel;
        private static AsyncOperation pendingOperation;
        private static int pendingFrame;
        private static readonly List<GameObject> gameObjects = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        /// <summary>Called by the loop at the start of each frame, before any script: the host feeds its input here.</summary>
        public static event Action BeforeFrame;

        internal static void Register(GameObject go) { gameObjects.Add(go); }
        internal static void Unregister(GameObject go) { gameObjects.Remove(go); }
        internal static IEnumerable<GameObject> ActiveGameObjects() { return gameObjects.ToArray().Where(g => !g.destroyed && g.activeInHierarchy); }
        /// <summary>The objects of a type on active GameObjects; a disabled script counts, as FindObjectOfType finds it, unless enabledOnly.</summary>
        internal static IEnumerable<Object> LiveObjects(Type type, bool enabledOnly = false)
        {
            foreach (GameObject go in ActiveGameObjects())
            {
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.components.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c) && (!enabledOnly || !(c is Behaviour) || ((Behaviour)c).enabled)) yield return c;
            }
        }

        /// <summary>Forgets every object and resets time, so that a test starts from an empty engine.</summary>
        public static void Reset()
        {
            foreach (GameObject go in gameObjects.ToArray()) go.DestroyNow();
            gameObjects.Clear();
            destroyQueue.Clear();
            PendingLevel = null; pendingOperation = null; QuitRequested = false;
            BeforeFrame = null;
            Time.time = 0f; Time.deltaTime = 0f; Time.frameCount = 0; Time.realtimeSinceStartup = 0f; Time.timeScale = 1f;
            Application.loadedLevelName = "";
            Application.isPlaying = true;
            HostInput.Reset(); GUI.ResetState(); Screen.Reset(); PlayerPrefs.Forget(); Resources.Forget(); HostAssets.Reset();
            AudioListener.Reset(); Physics.Reset();
        }

        /// <summary>Loads a scene at once, as the engine does with the first scene of the build.</summary>
        public static void LoadFirstScene(string name)
        {
            Application.isPlaying = true;
            RequestLevel(name);
            LoadPending();
        }

        internal static AsyncOperation RequestLevel(string name)
        {
            PendingLevel = name;
            pendingOperation = new AsyncOperation();
            pendingFrame = Time.frameCount;
            return pendingOperation;
        }

        internal static void ScheduleDestroy(Object obj, float at) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, at)); }

        /// <summary>One frame of the player loop: Start, FixedUpdate, Update, coroutines, LateUpdate, GUI, end of frame, destroys, level loads.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += FrameTime;
            if (BeforeFrame != null) BeforeFrame();
            HostInput.BeginFrame();

            foreach (MonoBehaviour mb in Behaviours()) if (!mb.started) { mb.started = true; mb.Call("Start"); }
            if (Time.timeScale > 0f) Send("FixedUpdate");
            Send("Update");
            foreach (MonoBehaviour mb in Behaviours(true))
                foreach (Coroutine co in mb.coroutines.ToArray()) if (Live(mb, true)) co.Step(Coroutine.Phase.Update);
            Send("LateUpdate");
            Send("OnGUI");
            foreach (MonoBehaviour mb in Behaviours(true))
                foreach (Coroutine co in mb.coroutines.ToArray()) if (Live(mb, true)) co.Step(Coroutine.Phase.EndOfFrame);

            foreach (var entry in destroyQueue.ToArray())
                if (entry.Value <= Time.time) { destroyQueue.Remove(entry); entry.Key.DestroyNow(); }
            if (PendingLevel != null && Time.frameCount > pendingFrame) LoadPending();
        }

        private static void LoadPending()
        {
            string name = PendingLevel;
            AsyncOperation op = pendingOperation;
            PendingLevel = null; pendingOperation = null;
            foreach (GameObject go in gameObjects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroyOnLoad) go.DestroyNow();
            Application.loadedLevelName = name;
            System.Console.WriteLine("[scene] " + name);
            if (SceneBuilder != null) SceneBuilder(name);
            int index = Application.loadedLevel;
            foreach (GameObject go in gameObjects.ToArray())
                if (!go.destroyed)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour && Live((MonoBehaviour)c, false)) ((MonoBehaviour)c).Call("OnLevelWasLoaded", index);
            if (op != null) op.isDone = true;
        }

        private static bool Live(MonoBehaviour mb, bool evenIfDisabled)
        {
            return !mb.destroyed && mb.gameObject != null && mb.gameObject.activeInHierarchy && (evenIfDisabled || mb.enabled);
        }
        private static List<MonoBehaviour> Behaviours(bool evenIfDisabled = false)
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in gameObjects.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour && Live((MonoBehaviour)c, evenIfDisabled)) list.Add((MonoBehaviour)c);
            return list;
        }
        private static void Send(string message)
        {
            foreach (MonoBehaviour mb in Behaviours()) if (Live(mb, false) && mb.started) mb.Call(message);
        }

        /// <summary>A message method (Awake, Update, ...) of a script found by name on its type or a base type, any visibility.</summary>
        internal static MethodInfo FindMessage(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            lock (messages)
            {
                if (messages.TryGetValue(key, out m)) return m;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition)
                        .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                messages[key] = m;
            }
            return m;
        }

        /// <summary>
        /// Gives a component's serialized fields (public or [SerializeField]) the values a scene without art leaves in
        /// them, as the engine's loader does: "" for strings, empty arrays and lists, new instances of serializable
        /// classes such as AnimationCurve. References to engine objects stay null.
        /// </summary>
        public static void FillSerializedDefaults(Component component)
        {
            for (Type t = component.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))) continue;
                    if (f.GetValue(component) != null) continue;
                    object value = DefaultFor(f.FieldType);
                    if (value != null) f.SetValue(component, value);
                }
        }
        /// <summary>
        /// A clone of a script, as the engine's Instantiate makes it: the serialized fields are copied (a list or array
        /// as a copy of its own), the others keep the values a new instance starts with.
        /// </summary>
        internal static void KeepSerializedOnly(MonoBehaviour clone)
        {
            object fresh = null;
            for (Type t = clone.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
                    object value = f.GetValue(clone);
                    if (serialized)
                    {
                        if (value is Array) f.SetValue(clone, ((Array)value).Clone());
                        else if (value != null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(clone, Activator.CreateInstance(f.FieldType, value));
                        continue;
                    }
                    if (fresh == null) fresh = Activator.CreateInstance(clone.GetType(), true);
                    f.SetValue(clone, f.GetValue(fresh));
                }
        }

        private static object DefaultFor(Type type)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (typeof(Object).IsAssignableFrom(type) || type.IsInterface || type.IsAbstract || type.IsValueType) return null;
            if (!type.IsDefined(typeof(SerializableAttribute), false) && type != typeof(AnimationCurve)) return null;
            return type.GetConstructor(Type.EmptyTypes) == null ? null : Activator.CreateInstance(type);
        }
    }
}
