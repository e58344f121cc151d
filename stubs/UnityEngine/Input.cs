// Stand-in for the Unity engine (Input, Touch, TouchPhase, KeyCode): not the engine itself, only what the game's scripts call.
// There is no device: the host feeds pointer, key and GUI events through HostInput; they take effect at the start
// of the next EngineHost.Frame(), before any script runs, so that GetMouseButtonDown and friends are true on the
// frame of the press only, as on a device. The pointer is both mouse button 0 and touch 0, as on a phone.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        internal static Vector3 pointer;
        internal static Touch[] currentTouches = new Touch[0];

        public static Vector3 mousePosition { get { return pointer; } }
        public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && mouseUp[button]; }

        public static Touch[] touches { get { return (Touch[])currentTouches.Clone(); } }
        public static int touchCount { get { return currentTouches.Length; } }
        public static Touch GetTouch(int index) { return currentTouches[index]; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool simulateMouseWithTouches { get; set; } = true;

        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
        public static bool GetKey(string name) { return GetKey(KeyFromName(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(KeyFromName(name)); }
        public static bool GetButton(string buttonName) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }
        public static bool anyKey { get { return keysHeld.Count > 0 || mouseHeld[0] || mouseHeld[1] || mouseHeld[2]; } }
        public static bool anyKeyDown { get { return keysDown.Count > 0 || mouseDown[0] || mouseDown[1] || mouseDown[2]; } }
        public static string inputString { get { return ""; } }
        /// <summary>A phone lying flat on a table.</summary>
        public static Vector3 acceleration { get; internal set; } = new Vector3(0f, 0f, -1f);
        public static DeviceOrientation deviceOrientation { get; internal set; } = DeviceOrientation.LandscapeLeft;
        public static void ResetInputAxes() { }

        private static KeyCode KeyFromName(string name)
        {
            if (string.IsNullOrEmpty(name)) return KeyCode.None;
            if (name.Length == 1 && char.IsLetter(name[0])) name = name.ToUpperInvariant();
            if (name == "escape") return KeyCode.Escape;
            if (name == "space") return KeyCode.Space;
            if (name == "return" || name == "enter") return KeyCode.Return;
            KeyCode k;
            return Enum.TryParse(name, true, out k) ? k : KeyCode.None;
        }
    }

    /// <summary>
    /// Stand-in only, not part of Unity's API: how the host (GameHost or a test) plays the device's user. Each call is
    /// queued and applied at the start of the next EngineHost.Frame(), before the scripts run (calls made from an
    /// EngineHost.BeforeFrame handler apply to that same frame). EngineHost.Reset() clears everything.
    /// </summary>
    public static class HostInput
    {
        private static List<Action> queued = new List<Action>();
        private static bool pointerPressed, pointerReleased, pointerMoved;
        private static Vector2 pointerDelta;
        /// <summary>GUI control labels clicked this frame; GUI.Button and friends consume them.</summary>
        internal static readonly List<string> guiClicks = new List<string>();

        /// <summary>The finger (and mouse button 0) goes down at a screen position, in pixels from the bottom left.</summary>
        public static void PointerDown(Vector2 screenPos) { Queue(() => Press(screenPos)); }
        /// <summary>The held finger moves to a screen position.</summary>
        public static void PointerMove(Vector2 screenPos) { Queue(() => Move(screenPos)); }
        /// <summary>The finger lifts where it is.</summary>
        public static void PointerUp() { Queue(Release); }
        /// <summary>The finger lifts at a screen position.</summary>
        public static void PointerUp(Vector2 screenPos) { Queue(() => { Move(screenPos); Release(); }); }
        /// <summary>A tap: down on the next frame, up on the frame after.</summary>
        public static void Tap(Vector2 screenPos) { Queue(() => { Press(screenPos); Queue(Release); }); }
        /// <summary>A key goes down (and stays down until KeyUp).</summary>
        public static void KeyDown(KeyCode key) { Queue(() => { if (Input.keysHeld.Add(key)) Input.keysDown.Add(key); }); }
        public static void KeyUp(KeyCode key) { Queue(() => { if (Input.keysHeld.Remove(key)) Input.keysUp.Add(key); }); }
        /// <summary>A key press: down on the next frame, up on the frame after (e.g. the Android back key, KeyCode.Escape).</summary>
        public static void PressKey(KeyCode key) { KeyDown(key); Queue(() => Queue(() => { if (Input.keysHeld.Remove(key)) Input.keysUp.Add(key); })); }
        /// <summary>Clicks the OnGUI control (GUI/GUILayout Button, Toggle, Toolbar entry...) showing this label on the next frame.</summary>
        public static void ClickGui(string label) { Queue(() => guiClicks.Add(label ?? "")); }
        /// <summary>The accelerometer reading, in g (default: lying flat, (0, 0, -1)).</summary>
        public static void SetAcceleration(Vector3 acceleration) { Queue(() => Input.acceleration = acceleration); }

        /// <summary>True while the host's finger is down.</summary>
        public static bool PointerHeld { get { return Input.mouseHeld[0]; } }

        private static void Queue(Action a) { lock (queued) queued.Add(a); }

        private static void Press(Vector2 pos)
        {
            if (Input.mouseHeld[0]) return;
            Input.mouseHeld[0] = true; Input.mouseDown[0] = true;
            pointerPressed = true; pointerDelta = Vector2.zero;
            Input.pointer = new Vector3(pos.x, pos.y, 0f);
        }
        private static void Move(Vector2 pos)
        {
            var old = new Vector2(Input.pointer.x, Input.pointer.y);
            if (old.x == pos.x && old.y == pos.y) return;
            pointerDelta = new Vector2(pointerDelta.x + pos.x - old.x, pointerDelta.y + pos.y - old.y);
            pointerMoved = true;
            Input.pointer = new Vector3(pos.x, pos.y, 0f);
        }
        private static void Release()
        {
            if (!Input.mouseHeld[0]) return;
            Input.mouseHeld[0] = false; Input.mouseUp[0] = true; pointerReleased = true;
        }

        /// <summary>Called by EngineHost.Frame() before any script: ends last frame's one-frame states and applies the queue.</summary>
        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++) { Input.mouseDown[i] = false; Input.mouseUp[i] = false; }
            Input.keysDown.Clear(); Input.keysUp.Clear();
            guiClicks.Clear();
            GUI.Shown.Clear();
            pointerPressed = pointerReleased = pointerMoved = false;
            pointerDelta = Vector2.zero;

            List<Action> now;
            lock (queued) { now = queued; queued = new List<Action>(); }
            foreach (Action a in now) a();

            if (!Input.mouseHeld[0] && !pointerReleased) { Input.currentTouches = new Touch[0]; return; }
            TouchPhase phase = pointerReleased ? TouchPhase.Ended : pointerPressed ? TouchPhase.Began : pointerMoved ? TouchPhase.Moved : TouchPhase.Stationary;
            Input.currentTouches = new[]
            {
                new Touch
                {
                    fingerId = 0, position = new Vector2(Input.pointer.x, Input.pointer.y), deltaPosition = pointerDelta,
                    deltaTime = Time.deltaTime, tapCount = 1, phase = phase
                }
            };
        }

        internal static void Reset()
        {
            lock (queued) queued.Clear();
            for (int i = 0; i < 3; i++) { Input.mouseHeld[i] = Input.mouseDown[i] = Input.mouseUp[i] = false; }
            Input.keysHeld.Clear(); Input.keysDown.Clear(); Input.keysUp.Clear();
            Input.pointer = Vector3.zero;
            Input.currentTouches = new Touch[0];
            Input.acceleration = new Vector3(0f, 0f, -1f);
            pointerPressed = pointerReleased = pointerMoved = false;
            pointerDelta = Vector2.zero;
            guiClicks.Clear();
            GUI.Shown.Clear();
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Delete = 127, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263,
        Keypad8 = 264, Keypad9 = 265, KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269,
        KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        F13 = 294, F14 = 295, F15 = 296,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
        Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47, Colon = 58, Semicolon = 59, Less = 60,
        Equals = 61, Greater = 62, Question = 63, At = 64, LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94,
        Underscore = 95, BackQuote = 96,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
        RightAlt = 307, LeftAlt = 308, RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310, LeftWindows = 311,
        RightWindows = 312, AltGr = 313, Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329
    }
}
