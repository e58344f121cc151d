// The main menu scene's roots.
using UnityEngine;

namespace GameHost
{
    public static partial class Scenes
    {
        private static void MainMenu()
        {
            // The interface camera first: the scripts below look it up as they wake.
            Camera ui = UICamera();
            // The button listener next, so that its Update runs before the scripts that ask it whether a touch is on a button.
            Root("BoxButtonListener", typeof(BoxButtonListener));
            ResourceManagers(typeof(SoundsManager));
            // The sound player and the platform plug-in, which the code finds in each scene.
            Root("SoundsPlayer", typeof(SoundsPlayer));
            Root("ElsarexAndroidPlugin", typeof(ElsarexAndroidPlugin));
            Market(ui);
            Leaderboard();
            ICloudMenu();
            Root("MainMenuLocationSwitch", typeof(MainMenuLocationSwitch));
            MainMenuBackground();
            PlayButton();
            // Last: its Start shows the main menu screen, which registers the buttons above.
            Root("MenuScreenManager", typeof(MenuScreenManager));
        }

        /// <summary>The cloud panel: MainMenuBackground hides it whenever the menu hides.</summary>
        private static void ICloudMenu()
        {
            GameObject panel = Root("iCloudMenu");
            Sprite(panel, ButtonSize, ButtonSize);
            Component enabler = CloudButton(panel, "enablerButton", typeof(iCloudEnablerButton));
            Component reset = CloudButton(panel, "resetButton", typeof(iCloudResetButton));
            Component cancel = CloudButton(panel, "cancelButton", typeof(iCloudCancelButton));
            Component push = CloudButton(panel, "pushButton", typeof(iCloudPushButton));
            exSpriteFont headText = Font(panel, "headText"), text = Font(panel, "text");
            // The panel's Awake reads the buttons' sizes, which their own Awake takes from their sprites.
            AfterChildren(panel, () =>
            {
                var menu = Add<iCloudMenu>(panel);
                Set(menu, "enablerButton", enabler);
                Set(menu, "resetButton", reset);
                Set(menu, "cancelButton", cancel);
                Set(menu, "pushButton", push);
                Set(menu, "headText", headText);
                Set(menu, "text", text);
            });
        }

        /// <summary>A cloud panel button: its own sprite is the stretched centre, with the two caps and its text as children.</summary>
        private static Component CloudButton(GameObject panel, string name, System.Type type)
        {
            GameObject go = Child(panel, name);
            Sprite(go, ButtonSize, ButtonSize);
            Component button = Add(go, type);
            Set(button, "left", SpriteChild(go, "left", Vector3.zero, ButtonSize, ButtonSize));
            Set(button, "right", SpriteChild(go, "right", Vector3.zero, ButtonSize, ButtonSize));
            Set(button, "text", Font(go, "text"));
            return button;
        }

        /// <summary>The menu screen and its buttons, each a sprite with the names the code shows, over a plate child.</summary>
        private static void MainMenuBackground()
        {
            GameObject bg = Root("MainMenuBackground");
            Sprite(bg, Screen.width, Screen.height);
            var music = MenuButton(bg, "MusicButton", typeof(MainMenuMusicButton), new Vector3(-6f, 3.5f, -1f), "music_gold", "music_gold_pushed");
            var sound = MenuButton(bg, "SoundButton", typeof(MainMenuSoundButton), new Vector3(-4.5f, 3.5f, -1f), "sound_gold", "sound_gold_pushed");
            var market = (MainMenuMarketButton)MenuButton(bg, "MarketButton", typeof(MainMenuMarketButton), new Vector3(6f, -3.5f, -1f), "market", "matket_pushed");
            Set(market, "mdButtonHand", MarketHand());
            // The hero drawn on the background, whose model it shows and stops with the screen.
            GameObject hero = Child(bg, "Persey");
            var anim = Add<MenuBgAnim>(hero);
            Set(anim, "persey", Model(Child(hero, "model")));
            var screen = Add<MainMenuBackground>(bg);
            Set(screen, "anim", anim);
            Set(screen, "musicButton", music);
            Set(screen, "soundButton", sound);
            Set(screen, "marketButton", market);
        }

        private static Component MenuButton(GameObject parent, string name, System.Type type, Vector3 localPosition, params string[] sprites)
        {
            GameObject go = Child(parent, name, localPosition);
            Sprite(go, ButtonSize, ButtonSize, sprites);
            SpriteChild(go, "plate", Vector3.zero, ButtonSize, ButtonSize);
            return Add(go, type);
        }

        /// <summary>
        /// The play button: a model whose first named node is where the button hangs, and the button's own model
        /// with the clips the code plays (their ends drive it: the click's end opens the level).
        /// </summary>
        private static void PlayButton()
        {
            GameObject go = Root("MainMenuPlayButton");
            go.transform.position = new Vector3(0f, -3.15f, -1f);
            Model(go, new[] { "buttonPoint" }, new string[0]);
            ModelSheme button = Model(Child(go, "button"),
                "tap", "click", "out", "pulse", "switch2Down", "hidePlay", "showPlay",
                "tapDown", "clickDown", "outDown", "pulseDown", "switch2Play", "hideDown", "showDown");
            var play = Add<MainMenuPlayButton>(go);
            Set(play, "button", button);
            HitBox(play, 2f);
        }
    }
}
