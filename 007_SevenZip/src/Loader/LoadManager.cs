/*
 * Switches scenes through Unity's level loading and tells registered listeners when a load starts
 * and, for the asynchronous path, when it is done. Both load methods ensure a persistent instance
 * exists, record the scene being left and send Start before loading. Update on that instance then
 * polls the pending operation and sends Done once.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Loader
{
    public class LoadManager : MonoBehaviour 
    {
        public const string GAME_SCENE_NAME = "DefaultScene";
        public const string LOADING_SCENE_NAME = "LoadingScene";
        public const string MAINMENU_SCENE_NAME = "MainMenu";
        public const string MARKET_SCENE_NAME = "GameStorage";

        private static AsyncOperation async;
        private static string sceneToLoad;

        public static LoadManager Instance { get; private set; }
        public static string lastScene { get; private set; }

        private static List<ILoadManagerListener> listeners = new List<ILoadManagerListener>();

        public static void LoadLevelAsync (string levelName) 
        {
            CreateInstance();
            // The loading scene is never recorded, so for MainMenu to LoadingScene to
            // DefaultScene, lastScene stays MainMenu.
            if (Application.loadedLevelName != LOADING_SCENE_NAME)
            {
                lastScene = Application.loadedLevelName;
            }
            sceneToLoad = levelName;
            SendEvent(LoadManagerEvents.Start);
            async = Application.LoadLevelAsync(sceneToLoad);
        }
       
        public static void LoadLevel(string levelName)
        {
            CreateInstance();
            if (Application.loadedLevelName != LOADING_SCENE_NAME)
            {
                lastScene = Application.loadedLevelName;
            }

            sceneToLoad = levelName;
            SendEvent(LoadManagerEvents.Start);
            // No operation is stored on this path, so Update never sends Done for it.
            Application.LoadLevel(sceneToLoad);
        }

        public static void AddListener(ILoadManagerListener listener)
        {
            if (listeners.Contains(listener))
                return;

            listeners.Add(listener);
        }

        public static void RemoveListener(ILoadManagerListener listener)
        {
            listeners.Remove(listener);
        }

        private static void SendEvent(LoadManagerEvents ev)
        {
            // Null entries are removed in place, and stepping i and count back keeps the next
            // listener from being skipped. Listeners added during the loop are not visited in this
            // pass.
            for (int i = 0, count = listeners.Count; i < count; i++)
            {
                var listener = listeners[i];
                if (listener == null)
                {
                    listeners.RemoveAt(i);
                    i--;
                    count--;
                    continue;
                }
                listener.SceneLoaderEvent(ev, sceneToLoad);
            }
        }

        private static void CreateInstance()
        {
            if (Instance == null)
            {
                Instance = new GameObject { name = typeof(LoadManager).ToString() }.AddComponent<LoadManager>();
                // The object is kept across scene loads so Update can still poll async after the
                // requested scene replaces the current one.
                DontDestroyOnLoad(Instance);
            }
        }

        void Update()
        {
            if (async != null && async.isDone)
            {
                async = null;
                SendEvent(LoadManagerEvents.Done);
            }
        }

        void Awake()
        {
            // In CreateInstance, AddComponent runs Awake before Instance is assigned, so only a
            // LoadManager created some other way is destroyed once an instance exists.
            if (Instance != null)
            {
                Destroy(gameObject);
                return;
            }
        }
    }
}
