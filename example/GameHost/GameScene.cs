// The game scene's roots (DefaultScene): the level's flow, its world and its in-game interface.
using UnityEngine;

namespace GameHost
{
    public static partial class Scenes
    {
        private static void DefaultScene()
        {
            Camera ui = UICamera();
            ui.gameObject.AddComponent<UIComponentCamera>();
            MainCamera();
            Root("BoxButtonListener", typeof(BoxButtonListener));
            ResourceManagers(typeof(SoundsManager));
            Root("SoundsPlayer", typeof(SoundsPlayer));
            Root("ElsarexAndroidPlugin", typeof(ElsarexAndroidPlugin));

            Root("LevelController", typeof(LevelController));
            Root("TimeCounter", typeof(TimeCounter));
            Root("Backgrounds", typeof(BackgroundController), typeof(BackgroundStageController));
            Root("Ground", typeof(Ground));
            Root("PlayerSpawner", typeof(PlayerSpawner));
            HeroStartPrefab();
            Root("PlayObjectStorage", typeof(PlayObjectStorage));
            Comics();
            PauseButton();
            Root("MainThread", typeof(MainThread));
        }

        /// <summary>The game camera: orthographic, tagged "MainCamera", moved after the hero by CameraControllerNew.</summary>
        private static void MainCamera()
        {
            GameObject go = Root("Main Camera", typeof(Camera));
            go.tag = "MainCamera";
            go.transform.position = CameraControllerNew.OFFSET_FROM_PERSEY;
            var cam = go.GetComponent<Camera>();
            cam.orthographic = true;
            cam.orthographicSize = 5f;
            Add(go, new[] { typeof(CameraControllerNew) });
        }

        /// <summary>
        /// The hero's start, which the level places first (GameStarter): without art the storage's folders hold no
        /// objects, so the host registers the plainest one there, a PerseyStart with no location start scene, kept
        /// in a pool of one as the storage fills it. Registered once per run.
        /// </summary>
        private static void HeroStartPrefab()
        {
            string path = PlayObjectStorage.PATH_PLAYOBJECT + "/_persey/StartAnim";
            if (Resources.LoadAll(PlayObjectStorage.PATH_PLAYOBJECT, typeof(PerseyStart)).Length > 0) return;
            GameObject prefab = HostAssets.CreatePrefab("StartAnim");
            var start = prefab.AddComponent<PerseyStart>();
            EngineHost.FillSerializedDefaults(start);
            Set(start, "m_bufferSize", 1);
            HostAssets.Add(path, prefab);
        }

        /// <summary>The full-screen comic pictures, drawn on the object's own renderer; without art it has none to show.</summary>
        private static void Comics()
        {
            GameObject go = Root("Comics");
            Renderable(go);
            Add(go, new[] { typeof(Comics) });
        }

        /// <summary>The pause button: a sprite with its icon as child 0.</summary>
        private static void PauseButton()
        {
            GameObject go = Root("InGamePauseButton");
            go.transform.position = new Vector3(6.5f, 4f, -1f);
            Sprite(go, ButtonSize, ButtonSize);
            SpriteChild(go, "icon", Vector3.zero, ButtonSize, ButtonSize);
            var button = go.AddComponent<InGamePauseButton>();
            EngineHost.FillSerializedDefaults(button);
            button.width = button.height = 1.5f;
            button.offset_x = button.offset_y = -0.75f;
        }
    }
}
