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
            // The sound channels of the world's objects and of the hero.
            Root("ObjectsSourcesStorage", typeof(ObjectsSourcesStorage));
            Root("PlayerSourcesStorage", typeof(PlayerSourcesStorage));
            Market(ui);
            Leaderboard();

            Root("LevelController", typeof(LevelController));
            Root("TimeCounter", typeof(TimeCounter));
            // The missions of the run; their lists per location (TaskCollection) are the scene's art: none.
            Root("TaskController", typeof(TaskController));
            Backgrounds();
            Root("Ground", typeof(Ground));
            Root("PlayerSpawner", typeof(PlayerSpawner));
            HeroStartPrefab();
            Root("PlayObjectStorage", typeof(PlayObjectStorage));
            Comics();
            PauseButton();
            Popups();
            Root("MainThread", typeof(MainThread));
            // After the main thread, which the pause menu's panels join as they wake.
            PauseMenu();
            PausePanels(ui);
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
            Add<CameraControllerNew>(go);
        }

        /// <summary>
        /// The backgrounds' controllers, starting on the chosen location's background (Sochi's is the frozen one). The
        /// backgrounds themselves (BgBase children) are art: there are none.
        /// </summary>
        private static void Backgrounds()
        {
            GameObject go = Root("Backgrounds", typeof(BackgroundController), typeof(BackgroundStageController));
            LocationType location = LocationManager.GetLastChoosedLocation();
            Set(go.GetComponent<BackgroundController>(), "startBackground",
                location == LocationType.Sochi ? BackgroundType.FROZEN : location == LocationType.Inferno ? BackgroundType.INFERNO : BackgroundType.STADION);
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
            GameObject prefab = Prefab("StartAnim");
            var start = Add<PerseyStart>(prefab);
            Set(start, "m_bufferSize", 1);
            HostAssets.Add(path, prefab);
        }

        /// <summary>The full-screen comic pictures, drawn on the object's own renderer; without art it has none to show.</summary>
        private static void Comics()
        {
            GameObject go = Root("Comics");
            Renderable(go);
            Add<Comics>(go);
        }

        /// <summary>
        /// The pause menu: a full-screen toner sprite with the pause label and its buttons as children, which wake
        /// first (the menu reads their curves). Each button is a sprite showing the names the code switches
        /// between, over a plate (child 0), slid in by its Interpolator along the resume button's curve.
        /// </summary>
        private static void PauseMenu()
        {
            GameObject menu = Root("InGamePauseMenu");
            menu.transform.position = new Vector3(0f, 0f, -2f);
            Sprite(menu, ButtonSize, ButtonSize);
            exSpriteFont pauseText = Font(menu, "pauseText");
            var slide = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
            PauseMenuButton(menu, "Resume", typeof(InGameResume), new Vector3(-4f, 0f, -1f), slide, "play", "play_pushed");
            PauseMenuButton(menu, "Retry", typeof(InGameRetry), new Vector3(-2f, 0f, -1f), null, "gameover_retry", "gameover_retry_pushed");
            var quit = PauseMenuButton(menu, "Quit", typeof(InGameQuit), new Vector3(0f, 0f, -1f), null, "menu", "menu_pushed");
            Set(quit, "plate", quit.transform.GetChild(0).GetComponent<exSprite>());
            Set(quit, "badgeNew", Renderable(Child(quit.gameObject, "badgeNew")).GetComponent<MeshRenderer>());
            PauseMenuButton(menu, "Music", typeof(InGameMusic), new Vector3(2f, 0f, -1f), null, "music_on", "music_off");
            PauseMenuButton(menu, "Sound", typeof(InGameSound), new Vector3(4f, 0f, -1f), null, "sound_on", "sound_off");
            var survival = PauseMenuButton(menu, "Survival", typeof(GameOverSurvival), new Vector3(0f, -2.5f, -1f), null, "endless_button", "endless_button_pushed");
            Add<ButtonAnimation>(Renderable(Child(survival.gameObject, "shine")));
            AfterChildren(menu, () =>
            {
                var pause = Add<InGamePauseMenu>(menu);
                Set(pause, "pauseText", pauseText);
            });
        }

        /// <summary>
        /// The panels the pause menu shows beside its buttons, as the pause's instances of the result screen's: the
        /// missions tooltip (RSTooltip, with its three mission scrolls, the star panel the mission stars manager makes
        /// for it from its prefabs), the friends' avatars and the missions' icons.
        /// </summary>
        private static void PausePanels(Camera ui)
        {
            MissionStars();

            GameObject tip = Root("PauseMissions");
            Add<Interpolator>(tip);
            var top = Sprite(Child(tip, "top"));
            var bottom = Sprite(Child(tip, "bottom"));
            var middle = Sprite(Child(tip, "middle"));
            GameObject sheeps = Child(tip, "sheeps");
            GameObject wing = Child(sheeps, "wing");
            Sprite(wing);
            var wings = Add<SheepWingsTooltip>(wing);
            Set(wings, "rotationPoint", Child(wing, "rotationPoint").transform);
            GameObject plate = Child(tip, "plate");
            Add<Interpolator>(plate);
            GameObject head = Child(tip, "head");
            Font(head, "text");
            Add<InGameToolTipHead>(head);
            var scrolls = new inGameScroll[3];
            for (int i = 0; i < scrolls.Length; i++) scrolls[i] = MissionScroll(tip, "scroll " + i, ui);
            var tooltip = Add<RSTooltip>(tip);
            Set(tooltip, "type", RSMissionsType.Pause);
            Set(tooltip, "top", top);
            Set(tooltip, "bottom", bottom);
            Set(tooltip, "middle", middle);
            Set(tooltip, "sheeps", sheeps.transform);
            Set(tooltip, "mainText", Font(tip, "mainText"));
            Set(tooltip, "plate", plate.transform);
            Set(tooltip, "scrolls", scrolls);

            Set(Root("PauseAvatars", typeof(RSAvatarsManager)).GetComponent<RSAvatarsManager>(), "type", RSMissionsType.Pause);
            Set(Root("PauseMissionIcons", typeof(RSMissionIconManager)).GetComponent<RSMissionIconManager>(), "type", RSMissionsType.Pause);
        }

        /// <summary>A mission scroll: its icon, progress bar, text, title (drawn for the interface camera), buttons, "well done" sprite and coin result.</summary>
        private static inGameScroll MissionScroll(GameObject parent, string name, Camera ui)
        {
            GameObject go = Child(parent, name);
            Add<Interpolator>(go);
            GameObject icon = Child(go, "icon");
            Sprite(icon);
            GameObject bar = Child(go, "progressBar");
            var progress = Add<InGameScrollProgressBar>(bar);
            Set(progress, "bars", Child(bar, "bars").transform);
            Set(progress, "text", Font(bar, "text"));
            GameObject title = Child(go, "title");
            Sprite(title);
            var tittle = Add<InGameScrollTittle>(title);
            Set(tittle, "coinIcon", Sprite(Child(title, "coin")));
            Set(tittle, "powerUpIcon", Sprite(Child(title, "powerUp")));
            Set(tittle, "showInter", Add<Interpolator>(title));
            Set(tittle, "hideInter", Add<Interpolator>(title));
            Set(tittle, "textSprite", Font(title, "text"));
            Set(tittle, "left", Sprite(Child(title, "left")));
            Set(tittle, "right", Sprite(Child(title, "right")));
            Set(tittle, "thisCamera", ui);
            GameObject coins = Renderable(Child(go, "coinResult"));
            Add<Interpolator>(coins);
            Add<Interpolator>(coins);
            Font(coins, "text");
            var coinResult = Add<RSCoinResult>(coins);
            Set(coinResult, "startPoint", Child(go, "coinStart").transform);
            Set(coinResult, "targetPoint", Child(go, "coinTarget").transform);
            var scroll = Add<inGameScroll>(go);
            Set(scroll, "icon", Add<IconController>(icon));
            Set(scroll, "progressBar", progress);
            Set(scroll, "text", Font(go, "text"));
            Set(scroll, "cancelButton", Add<InGameCancelMissionButton>(Child(go, "cancel")));
            Set(scroll, "backButton", Add<InGameScrollBackButton>(Child(go, "back")));
            Set(scroll, "wellDoneSprite", Sprite(Child(go, "wellDone")));
            Set(scroll, "tittle", tittle);
            Set(scroll, "coinResult", coinResult);
            return scroll;
        }

        /// <summary>The mission stars manager, with the prefabs of the star, its slot by a mission icon, and the stars' panel.</summary>
        private static void MissionStars()
        {
            var star = Add<MissionStar>(Prefab("MissionStar"));
            Set(star, "model", Model(Child(star.gameObject, "model")));
            var slot = Add<MissionStarSlot>(Prefab("MissionStarSlot"));
            var panel = Add<MissionStarsPanel>(Prefab("MissionStarsPanel"));
            Set(panel, "starSlotInPanelPrefab", Add<MissionStarSlotInPanel>(Prefab("MissionStarSlotInPanel")));
            Set(panel, "starPrefab", star);
            var manager = Root("MissionStarsManager", typeof(MissionStarsManager)).GetComponent<MissionStarsManager>();
            Set(manager, "starsPanelPrefab", panel);
            Set(manager, "starSlotPrefab", slot);
            Set(manager, "starPrefab", star);
        }

        private static BoxButton PauseMenuButton(GameObject menu, string name, System.Type type, Vector3 localPosition, AnimationCurve curve, params string[] sprites)
        {
            GameObject go = Child(menu, name, localPosition);
            Sprite(go, sprites);
            Sprite(Child(go, "plate"));
            var inter = Add<Interpolator>(go);
            if (curve != null) inter.Curve = curve;
            // The buttons slide in while the game is paused (time scale 0): on the fixed time step.
            Set(inter, "useFixedTime", true);
            var button = (BoxButton)Add(go, type);
            HitBox(button, 1.5f);
            return button;
        }

        /// <summary>The pause button: a sprite with its icon as child 0.</summary>
        private static void PauseButton()
        {
            GameObject go = Root("PauseButton");
            go.transform.position = new Vector3(6.5f, 4f, -1f);
            Sprite(go);
            Sprite(Child(go, "icon"));
            HitBox(Add<InGamePauseButton>(go), 1.5f);
        }
    }
}
