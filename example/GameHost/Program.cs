// The start: plays the Unity host's part and no more. It boots the engine stand-in, loads the first scene
// ("Video"), runs the player loop frame by frame, follows every scene load the game asks for and plays the
// user's taps given on its command line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace GameHost
{
    public static class Program
    {
        public const string FirstScene = "Video";

        /// <summary>
        /// Usage: GameHost [frames] [--press FRAME:BUTTON]... [--tap FRAME:X,Y]...
        /// Runs that many frames (default 300) and prints each scene load, the game's log and each press.
        /// --press taps, on that frame, the BoxButton found in the scene by its class or GameObject name (or else the
        /// open popup's button with that label, e.g. Yes), at its screen position; --tap taps at a screen point in
        /// pixels from the bottom left (the screen is 800x480).
        /// </summary>
        public static int Main(string[] args)
        {
            int frames = 300;
            var taps = new List<Tap>();
            for (int i = 0; i < args.Length; i++)
            {
                if ((args[i] == "--press" || args[i] == "--tap") && i + 1 < args.Length)
                {
                    Tap tap = Tap.Parse(args[i], args[++i]);
                    if (tap == null) return Usage("bad " + args[i - 1] + " " + args[i]);
                    taps.Add(tap);
                }
                else if (!int.TryParse(args[i], out frames)) return Usage("unknown argument " + args[i]);
            }
            Run(frames, taps.ToArray());
            System.Console.WriteLine("[host] stopped after frame " + Time.frameCount + " in scene " + Application.loadedLevelName);
            return 0;
        }

        private static int Usage(string error)
        {
            System.Console.Error.WriteLine("GameHost: " + error);
            System.Console.Error.WriteLine("usage: GameHost [frames] [--press FRAME:BUTTON]... [--tap FRAME:X,Y]...");
            return 2;
        }

        /// <summary>Boots the engine, loads the first scene and runs the given number of frames, or until the game
        /// quits, playing the taps on their frames.</summary>
        public static void Run(int frames, params Tap[] taps)
        {
            // The servers' addresses are settings; unset, they point at the stand-in servers' default ports on this machine.
            if (Environment.GetEnvironmentVariable("CONTENT_SERVER_URL") == null) Environment.SetEnvironmentVariable("CONTENT_SERVER_URL", "http://127.0.0.1:18778/");
            if (Environment.GetEnvironmentVariable("GAME_SERVER_URL") == null) Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:8085/");
            if (Environment.GetEnvironmentVariable("VERSION_URL") == null) Environment.SetEnvironmentVariable("VERSION_URL", "http://127.0.0.1:18778/version_droid");
            EngineHost.Reset();
            EngineHost.SceneNames = Scenes.Names;
            EngineHost.SceneBuilder = Scenes.Build;
            EngineHost.BeforeFrame += () =>
            {
                foreach (Tap tap in taps) if (tap.Frame == Time.frameCount) tap.Play();
            };
            EngineHost.LoadFirstScene(FirstScene);
            for (int i = 0; i < frames && !EngineHost.QuitRequested; i++) EngineHost.Frame();
        }
    }

    /// <summary>A tap the host plays on a frame: on a button found by name, or at a screen point.</summary>
    public sealed class Tap
    {
        public int Frame { get; private set; }
        /// <summary>The BoxButton's class or GameObject name, or a popup button's label; null for a tap at Point.</summary>
        public string Button { get; private set; }
        public Vector2 Point { get; private set; }

        public static Tap OnButton(int frame, string button) { return new Tap { Frame = frame, Button = button }; }
        public static Tap At(int frame, float x, float y) { return new Tap { Frame = frame, Point = new Vector2(x, y) }; }

        /// <summary>"FRAME:BUTTON" for --press, "FRAME:X,Y" for --tap; null when it does not parse.</summary>
        public static Tap Parse(string option, string value)
        {
            int colon = value.IndexOf(':');
            int frame;
            if (colon < 0 || !int.TryParse(value.Substring(0, colon), out frame)) return null;
            string rest = value.Substring(colon + 1);
            if (option == "--press") return rest.Length == 0 ? null : OnButton(frame, rest);
            string[] xy = rest.Split(',');
            float x, y;
            if (xy.Length != 2 || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                || !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) return null;
            return At(frame, x, y);
        }

        /// <summary>Taps now (called before the frame's scripts run): the finger goes down this frame and lifts the next.</summary>
        internal void Play()
        {
            if (Button == null)
            {
                System.Console.WriteLine("[tap] frame " + Frame + " at " + Format(Point));
                HostInput.Tap(Point);
                return;
            }
            Vector3 world;
            Component button = Find(Button, out world);
            if (button == null)
            {
                System.Console.WriteLine("[press] frame " + Frame + ": no button " + Button + " in scene " + Application.loadedLevelName);
                return;
            }
            Camera cam = ListenerCamera();
            if (cam == null)
            {
                System.Console.WriteLine("[press] frame " + Frame + ": " + Button + " found, but no camera to aim with");
                return;
            }
            Vector3 screen = cam.WorldToScreenPoint(world);
            var point = new Vector2(screen.x, screen.y);
            System.Console.WriteLine("[press] frame " + Frame + ": " + Button + " (" + button.GetType().Name + " on " + button.gameObject.name + ") at " + Format(point));
            HostInput.Tap(point);
        }

        /// <summary>
        /// A BoxButton by its class or GameObject name, and the middle of its hit box; else a popup's button by its
        /// label (e.g. "Yes"), and the middle of its bounds.
        /// </summary>
        private static Component Find(string name, out Vector3 world)
        {
            BoxButton byObject = null;
            foreach (BoxButton b in UnityEngine.Object.FindObjectsOfType(typeof(BoxButton)))
            {
                if (b.GetType().Name == name) { byObject = b; break; }
                if (byObject == null && b.gameObject.name == name) byObject = b;
            }
            if (byObject != null)
            {
                world = byObject.transform.position + new Vector3(byObject.offset_x + byObject.width / 2f, byObject.offset_y + byObject.height / 2f, 0f);
                return byObject;
            }
            FieldInfo id = typeof(PopupButtonAutoClick).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo offset = typeof(PopupButton).GetField("boundOffset", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (PopupButtonAutoClick b in UnityEngine.Object.FindObjectsOfType(typeof(PopupButtonAutoClick)))
                if ((string)id.GetValue(b) == name)
                {
                    var o = (Vector2)offset.GetValue(b);
                    world = b.transform.position + new Vector3(o.x, o.y, 0f);
                    return b;
                }
            world = Vector3.zero;
            return null;
        }

        /// <summary>As BoxButtonListener finds it: the camera tagged "UI_Camera", else the main camera.</summary>
        private static Camera ListenerCamera()
        {
            GameObject ui = GameObject.FindGameObjectWithTag("UI_Camera");
            Camera cam = ui != null ? ui.GetComponent<Camera>() : null;
            return cam != null ? cam : Camera.main;
        }

        private static string Format(Vector2 p)
        {
            return p.x.ToString("0.#", CultureInfo.InvariantCulture) + "," + p.y.ToString("0.#", CultureInfo.InvariantCulture);
        }
    }
}
