// Stand-in for the Unity engine (immediate-mode GUI: GUI, GUILayout, GUIStyle, GUISkin...): not the engine itself, only
// what the game's scripts call. Nothing is drawn and no control is ever clicked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum FontStyle { Normal = 0, Bold = 1 }

    public class RectOffset { }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = new Color(0f, 0f, 0f, 1f);
        internal GUIStyleState Copy() { return new GUIStyleState { textColor = textColor }; }
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            name = other.name; normal = other.normal.Copy(); hover = other.hover.Copy(); active = other.active.Copy();
            fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment;
        }

        /// <summary>A style by name from the current skin, as in <c>new GUIStyle("Box")</c>.</summary>
        public static implicit operator GUIStyle(string str) { return GUI.skin.GetStyle(str); }

        public string name { get; set; } = "";
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }

        public override string ToString() { return "GUIStyle '" + name + "'"; }
    }

    public sealed class GUISkin : Object
    {
        private readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);

        public GUISkin()
        {
            foreach (string n in new[] { "box", "button", "toggle", "label", "textField", "textArea", "window", "horizontalSlider",
                "horizontalSliderThumb", "verticalSlider", "verticalSliderThumb", "horizontalScrollbar", "horizontalScrollbarThumb",
                "horizontalScrollbarLeftButton", "horizontalScrollbarRightButton", "verticalScrollbar", "verticalScrollbarThumb",
                "verticalScrollbarUpButton", "verticalScrollbarDownButton", "scrollView" })
                styles[n] = new GUIStyle { name = n };
            name = "GameSkin";
        }

        public GUIStyle GetStyle(string styleName)
        {
            GUIStyle s;
            return styles.TryGetValue(styleName ?? "", out s) ? s : new GUIStyle { name = styleName ?? "" };
        }
    }

    public sealed class GUILayoutOption
    {
        internal GUILayoutOption() { }
    }

    public static class GUI
    {
        private static GUISkin currentSkin;
        public static GUISkin skin { get { return currentSkin ?? (currentSkin = new GUISkin()); } }
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;

        internal static void ResetState()
        {
            currentSkin = null; matrix = Matrix4x4.identity; color = backgroundColor = Color.white;
        }

        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }

        public static void Box(Rect position, string text) { }

        /// <summary>
        /// This always answers false, so code that runs only after a click never runs here; Unity
        /// answers true on the frame the user clicks the button.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
        public static bool Button(Rect position, string text, GUIStyle style) { return false; }

        /// <summary>
        /// The text comes back exactly as passed; Unity answers it with whatever the user typed
        /// into the area this frame.
        /// </summary>
        public static string TextArea(Rect position, string text) { return text; }

        public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue) { return value; }

        public static void BeginGroup(Rect position) { }
        public static void EndGroup() { }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
        public static void EndScrollView() { }
    }

    public static class GUILayout
    {
        /// <summary>
        /// The option holds no setting and every GUILayout call here ignores its options, whereas
        /// Unity's layout uses ExpandWidth to decide whether the element may stretch across the
        /// width.
        /// </summary>
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }

        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }

        public static bool Button(string text, params GUILayoutOption[] options) { return false; }

        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
    }
}
