// Stand-in for the Unity engine (Input, Touch, TouchPhase, KeyCode): not the engine itself, only what the game's scripts call.
// There is no device: the host feeds pointer events through HostInput; they take effect at the start of the next
// EngineHost.Frame(), before any script runs, so that GetMouseButtonDown and friends are true on the frame of the
// press only, as on a device. The pointer is both mouse button 0 and touch 0, as on a phone. No key is ever pressed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        internal static Vector3 pointer;
        internal static Touch[] currentTouches = new Touch[0];

        public static Vector3 mousePosition { get { return pointer; } }
        public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && mouseUp[button]; }

        public static Touch[] touches { get { return (Touch[])currentTouches.Clone(); } }
        public static int touchCount { get { return currentTouches.Length; } }
        public static Touch GetTouch(int index) { return currentTouches[index]; }

        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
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

        /// <summary>The finger (and mouse button 0) goes down at a screen position, in pixels from the bottom left.</summary>
        public static void PointerDown(Vector2 screenPos) { Queue(() => Press(screenPos)); }
        /// <summary>The held finger moves to a screen position.</summary>
        public static void PointerMove(Vector2 screenPos) { Queue(() => Move(screenPos)); }
        /// <summary>The finger lifts at a screen position.</summary>
        public static void PointerUp(Vector2 screenPos) { Queue(() => { Move(screenPos); Release(); }); }
        /// <summary>A tap: down on the next frame, up on the frame after.</summary>
        public static void Tap(Vector2 screenPos) { Queue(() => { Press(screenPos); Queue(Release); }); }

        private static void Queue(Action a) { lock (queued) queued.Add(a); }

        private static void Press(Vector2 pos)
        {
            if (Input.mouseHeld[0]) return;
            Input.mouseHeld[0] = true; Input.mouseDown[0] = true;
            pointerPressed = true;
            Input.pointer = new Vector3(pos.x, pos.y, 0f);
        }
        private static void Move(Vector2 pos)
        {
            var old = new Vector2(Input.pointer.x, Input.pointer.y);
            if (old.x == pos.x && old.y == pos.y) return;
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
            pointerPressed = pointerReleased = pointerMoved = false;

            List<Action> now;
            lock (queued) { now = queued; queued = new List<Action>(); }
            foreach (Action a in now) a();

            if (!Input.mouseHeld[0] && !pointerReleased) { Input.currentTouches = new Touch[0]; return; }
            TouchPhase phase = pointerReleased ? TouchPhase.Ended : pointerPressed ? TouchPhase.Began : pointerMoved ? TouchPhase.Moved : TouchPhase.Stationary;
            Input.currentTouches = new[] { new Touch { fingerId = 0, position = new Vector2(Input.pointer.x, Input.pointer.y), phase = phase } };
        }

        internal static void Reset()
        {
            lock (queued) queued.Clear();
            for (int i = 0; i < 3; i++) { Input.mouseHeld[i] = Input.mouseDown[i] = Input.mouseUp[i] = false; }
            Input.pointer = Vector3.zero;
            Input.currentTouches = new Touch[0];
            pointerPressed = pointerReleased = pointerMoved = false;
        }
    }

    public enum KeyCode { Escape = 27 }
}
