/*
 * Checks how BoxButtonListener turns pointer input into Down, Click and Out calls on registered
 * BoxButtons. Each test registers buttons with known world boxes, runs a frame, then feeds taps,
 * presses, moves and releases through HostInput at the screen points of chosen world positions. A
 * RecordingButton logs each call in order, so the tests can assert the exact sequence a gesture
 * produced. The tests also cover layer priority, removal and disabling of the listener, and two
 * real main menu buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Taps fed to the input reach the game's buttons through BoxButtonListener.</summary>
    public class ButtonTests : EngineTest
    {
        /// <summary>A button that only writes down what the listener tells it.</summary>
        private class RecordingButton : BoxButton
        {
            /// <summary>
            /// The listener's calls in the order they arrived; tests compare it as a whole
            /// sequence, so an extra or missing call fails the test.
            /// </summary>
            public readonly List<string> Calls = new List<string>();
            public override void Down() { Calls.Add("Down"); }
            public override void Click() { Calls.Add("Click"); }
            public override void Out() { Calls.Add("Out"); }
        }

        private readonly Camera uiCamera;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own listener and
        /// camera.
        /// </summary>
        private readonly BoxButtonListener listener;

        public ButtonTests()
        {
            // The camera whose projection turns the world positions used in the tests into the
            // screen points the input expects.
            uiCamera = UICamera();
            listener = new GameObject("BoxButtonListener").AddComponent<BoxButtonListener>();
        }

        /// <summary>A 2 by 1 button centred on the point, registered on the layer.</summary>
        private RecordingButton AddButton(string name, Vector3 centre, int layer)
        {
            var button = new GameObject(name).AddComponent<RecordingButton>();
            button.transform.position = centre;
            button.width = 2f;
            button.height = 1f;
            // The offsets are minus half the size, which centres the box on the position: at
            // centre (2, 1) it spans x 1 to 3 and y 0.5 to 1.5.
            button.offset_x = -1f;
            button.offset_y = -0.5f;
            listener.AddButton(button, layer);
            return button;
        }

        private Vector2 OnScreen(Vector3 world)
        {
            // WorldToScreenPoint returns a Vector3; the implicit conversion to Vector2 drops the
            // depth.
            return uiCamera.WorldToScreenPoint(world);
        }

        private void Tap(Vector3 world)
        {
            HostInput.Tap(OnScreen(world));
            // Three frames let the press and the release both be handled before the test asserts.
            Frames(3);
        }

        [Fact]
        public void TapOnAButtonClicksItOnce()
        {
            var button = AddButton("Play", new Vector3(2f, 1f, 0f), 0);
            Frames(1);

            // The point (2.8, 1.3) lies inside the box x 1 to 3, y 0.5 to 1.5, near its upper
            // right corner.
            Tap(new Vector3(2.8f, 1.3f, 0f));

            Assert.Equal(new[] { "Down", "Click" }, button.Calls);
            // Once the pointer is released, the listener no longer reports a touch on the
            // interface.
            Assert.False(listener.IsTouchOnGUI);
        }

        [Fact]
        public void ReleasedAwayFromTheButtonItGetsOutAndNoClick()
        {
            var button = AddButton("Play", Vector3.zero, 0);
            Frames(1);

            HostInput.PointerDown(OnScreen(Vector3.zero));
            Frames(1);
            Assert.Equal(new[] { "Down" }, button.Calls);
            // While the pointer is still held on a button, the listener reports the touch as on
            // the interface.
            Assert.True(listener.IsTouchOnGUI);

            // (3, 3) is outside the box x -1 to 1, y -0.5 to 0.5, so the release gives Out and no
            // Click.
            HostInput.PointerUp(OnScreen(new Vector3(3f, 3f, 0f)));
            Frames(2);
            Assert.Equal(new[] { "Down", "Out" }, button.Calls);

            // Leaving while still held gives Out at once; coming back and releasing clicks nothing.
            button.Calls.Clear();
            HostInput.PointerDown(OnScreen(Vector3.zero));
            Frames(1);
            // (-4, 0) is past the left edge at -1, so the button gets Out before any release.
            HostInput.PointerMove(OnScreen(new Vector3(-4f, 0f, 0f)));
            Frames(1);
            Assert.Equal(new[] { "Down", "Out" }, button.Calls);
            HostInput.PointerUp(OnScreen(Vector3.zero));
            Frames(2);
            Assert.Equal(new[] { "Down", "Out" }, button.Calls);
        }

        [Fact]
        public void AButtonOnAHigherLayerCoversTheOnesBelow()
        {
            var menu = AddButton("Menu", Vector3.zero, 0);
            // The popup spans x 0 to 2 and the menu x -1 to 1, so they overlap between 0 and 1.
            var popup = AddButton("Popup", new Vector3(1f, 0f, 0f), 3);
            Frames(1);

            // At x 0.5 both boxes contain the point; only the popup on layer 3 gets the calls.
            Tap(new Vector3(0.5f, 0f, 0f));
            Assert.Equal(new[] { "Down", "Click" }, popup.Calls);
            Assert.Empty(menu.Calls);

            // Where the higher one does not reach, the lower one is pressed.
            Tap(new Vector3(-0.8f, 0f, 0f));
            Assert.Equal(new[] { "Down", "Click" }, menu.Calls);
            // The popup still has only its two calls from the first tap, so x -0.8 missed it.
            Assert.Equal(2, popup.Calls.Count);
        }

        [Fact]
        public void RemovedButtonsAndADisabledListenerPressNothing()
        {
            var button = AddButton("Play", Vector3.zero, 0);
            listener.AddButton(button, 1);
            // The button was added on two layers; one RemoveButton must drop both, or the tap
            // below would press it.
            listener.RemoveButton(button);
            Frames(1);

            Tap(Vector3.zero);
            Assert.Empty(button.Calls);
            Assert.False(listener.IsTouchOnGUI);

            listener.AddButton(button, 0);
            // A disabled listener gets no updates, so the tap reaches no button even though one is
            // registered.
            listener.enabled = false;
            Tap(Vector3.zero);
            Assert.Empty(button.Calls);

            listener.enabled = true;
            Tap(Vector3.zero);
            Assert.Equal(new[] { "Down", "Click" }, button.Calls);
        }

        [Fact]
        public void TheMainMenuMusicButtonTurnsTheMusicOffAndOn()
        {
            exSprite sprite;
            // MenuButton builds the real button with its normal and pushed sprites at the given
            // point and hands back the sprite.
            var button = MenuButton<MainMenuMusicButton>("music_gold", "music_gold_pushed", new Vector3(5f, -3f, 0f), out sprite);
            bool musicWasOn = MusicPlayer.Instance.MusicOn;
            Frames(1);

            Tap(new Vector3(5f, -3f, 0f));
            Assert.Equal(!musicWasOn, MusicPlayer.Instance.MusicOn);
            // The pushed image means the music is off.
            Assert.Equal(sprite.atlas.GetIndexByName(musicWasOn ? "music_gold_pushed" : "music_gold"), sprite.index);
            // The button's scale is back to one after the tap.
            Assert.Equal(Vector3.one, button.transform.localScale);

            // A point 0.85 left of and 0.5 below the centre is still inside the button's box, so
            // this tap turns the music back.
            Tap(new Vector3(5f - 0.85f, -3f - 0.5f, 0f));
            Assert.Equal(musicWasOn, MusicPlayer.Instance.MusicOn);
        }

        [Fact]
        public void TheMainMenuFacebookButtonOpensThePageWhenTapped()
        {
            exSprite sprite;
            var button = MenuButton<MainMenuFacebookButton>("fb", "fb_pushed", new Vector3(-5f, -3f, 0f), out sprite);
            Frames(1);

            var opened = new List<string>();
            // Only log lines that start with "OpenURL: " are kept; the callback records each URL
            // the button opens.
            Application.RegisterLogCallback((text, stack, type) => { if (text.StartsWith("OpenURL: ")) opened.Add(text); });
            try
            {
                // Just outside the box, then inside it.
                Tap(new Vector3(-5f + 0.95f, -3f, 0f));
                Assert.Empty(opened);
                Tap(new Vector3(-5f + 0.85f, -3f + 0.5f, 0f));
            }
            finally
            {
                // Unregistering in finally keeps the callback from outliving this test even when
                // an assertion fails.
                Application.RegisterLogCallback(null);
            }

            // Exactly one URL: the tap at 0.95 from the centre opened nothing, and the tap at 0.85
            // opened the page once.
            Assert.Equal(new[] { "OpenURL: https://m.facebook.com/000000000000000" }, opened);
            Assert.Equal(sprite.atlas.GetIndexByName("fb"), sprite.index);
            Assert.Equal(Vector3.one, button.transform.localScale);
        }
    }
}
