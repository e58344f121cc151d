// Stand-in for the Unity engine (immediate-mode GUI: GUI, GUILayout, GUIStyle, GUIContent, GUISkin...): not the engine
// itself, only what the game's scripts call. Nothing is drawn: each control records what it shows in GUI.Shown (a
// per-frame list the host can print), and a Button, Toggle or Toolbar entry is clicked when the host asked
// HostInput.ClickGui(label) for that frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum TextAlignment { Left = 0, Center = 1, Right = 2 }
    public enum TextClipping { Overflow = 0, Clip = 1 }
    public enum ImagePosition { ImageLeft = 0, ImageAbove = 1, ImageOnly = 2, TextOnly = 3 }
    public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }

    public class RectOffset
    {
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
        public int horizontal { get { return left + right; } }
        public int vertical { get { return top + bottom; } }
        public Rect Add(Rect rect) { return new Rect(rect.x - left, rect.y - top, rect.width + horizontal, rect.height + vertical); }
        public Rect Remove(Rect rect) { return new Rect(rect.x + left, rect.y + top, rect.width - horizontal, rect.height - vertical); }
        internal RectOffset Copy() { return new RectOffset(left, right, top, bottom); }
        public override string ToString() { return string.Format("RectOffset (l:{0} r:{1} t:{2} b:{3})", left, right, top, bottom); }
    }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; } = new Color(0f, 0f, 0f, 1f);
        internal GUIStyleState Copy() { return new GUIStyleState { background = background, textColor = textColor }; }
    }

    public class GUIContent
    {
        public GUIContent() : this("", null, "") { }
        public GUIContent(string text) : this(text, null, "") { }
        public GUIContent(Texture image) : this("", image, "") { }
        public GUIContent(string text, Texture image) : this(text, image, "") { }
        public GUIContent(string text, string tooltip) : this(text, null, tooltip) { }
        public GUIContent(Texture image, string tooltip) : this("", image, tooltip) { }
        public GUIContent(string text, Texture image, string tooltip) { this.text = text; this.image = image; this.tooltip = tooltip; }
        public GUIContent(GUIContent src) : this(src.text, src.image, src.tooltip) { }
        public string text { get; set; }
        public Texture image { get; set; }
        public string tooltip { get; set; }
        public static GUIContent none { get { return new GUIContent(""); } }
    }

    public class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            name = other.name; normal = other.normal.Copy(); hover = other.hover.Copy(); active = other.active.Copy(); focused = other.focused.Copy();
            onNormal = other.onNormal.Copy(); onHover = other.onHover.Copy(); onActive = other.onActive.Copy(); onFocused = other.onFocused.Copy();
            border = other.border.Copy(); margin = other.margin.Copy(); padding = other.padding.Copy(); overflow = other.overflow.Copy();
            font = other.font; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; wordWrap = other.wordWrap;
            richText = other.richText; clipping = other.clipping; imagePosition = other.imagePosition; contentOffset = other.contentOffset;
            fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight; stretchWidth = other.stretchWidth; stretchHeight = other.stretchHeight;
        }

        /// <summary>A style by name from the current skin, as in <c>new GUIStyle("Box")</c>.</summary>
        public static implicit operator GUIStyle(string str) { return GUI.skin.GetStyle(str); }
        public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }

        public string name { get; set; } = "";
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
        public GUIStyleState focused { get; set; } = new GUIStyleState();
        public GUIStyleState onNormal { get; set; } = new GUIStyleState();
        public GUIStyleState onHover { get; set; } = new GUIStyleState();
        public GUIStyleState onActive { get; set; } = new GUIStyleState();
        public GUIStyleState onFocused { get; set; } = new GUIStyleState();
        public RectOffset border { get; set; } = new RectOffset();
        public RectOffset margin { get; set; } = new RectOffset();
        public RectOffset padding { get; set; } = new RectOffset();
        public RectOffset overflow { get; set; } = new RectOffset();
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public bool richText { get; set; } = true;
        public TextClipping clipping { get; set; }
        public ImagePosition imagePosition { get; set; }
        public Vector2 contentOffset { get; set; }
        public float fixedWidth { get; set; }
        public float fixedHeight { get; set; }
        public bool stretchWidth { get; set; } = true;
        public bool stretchHeight { get; set; }
        public float lineHeight { get { return (fontSize > 0 ? fontSize : 12) * 1.2f; } }

        /// <summary>A rough size: no font is rendered, so each character is half the font size wide.</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            string text = content == null ? "" : content.text ?? "";
            int size = fontSize > 0 ? fontSize : 12;
            int longest = 0, lines = 1, run = 0;
            foreach (char c in text) { if (c == '\n') { lines++; run = 0; } else if (++run > longest) longest = run; }
            return new Vector2(longest * size * 0.5f + padding.horizontal, lines * lineHeight + padding.vertical);
        }
        public float CalcHeight(GUIContent content, float width) { return CalcSize(content).y; }
        public void CalcMinMaxWidth(GUIContent content, out float minWidth, out float maxWidth) { minWidth = maxWidth = CalcSize(content).x; }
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

        public Font font { get; set; }
        public GUIStyle box { get { return styles["box"]; } set { Put("box", value); } }
        public GUIStyle button { get { return styles["button"]; } set { Put("button", value); } }
        public GUIStyle toggle { get { return styles["toggle"]; } set { Put("toggle", value); } }
        public GUIStyle label { get { return styles["label"]; } set { Put("label", value); } }
        public GUIStyle textField { get { return styles["textField"]; } set { Put("textField", value); } }
        public GUIStyle textArea { get { return styles["textArea"]; } set { Put("textArea", value); } }
        public GUIStyle window { get { return styles["window"]; } set { Put("window", value); } }
        public GUIStyle horizontalSlider { get { return styles["horizontalSlider"]; } set { Put("horizontalSlider", value); } }
        public GUIStyle horizontalSliderThumb { get { return styles["horizontalSliderThumb"]; } set { Put("horizontalSliderThumb", value); } }
        public GUIStyle verticalSlider { get { return styles["verticalSlider"]; } set { Put("verticalSlider", value); } }
        public GUIStyle verticalSliderThumb { get { return styles["verticalSliderThumb"]; } set { Put("verticalSliderThumb", value); } }
        public GUIStyle horizontalScrollbar { get { return styles["horizontalScrollbar"]; } set { Put("horizontalScrollbar", value); } }
        public GUIStyle verticalScrollbar { get { return styles["verticalScrollbar"]; } set { Put("verticalScrollbar", value); } }
        public GUIStyle scrollView { get { return styles["scrollView"]; } set { Put("scrollView", value); } }
        public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];

        private void Put(string key, GUIStyle style) { styles[key] = style ?? new GUIStyle { name = key }; }
        public GUIStyle FindStyle(string styleName)
        {
            GUIStyle s;
            if (styles.TryGetValue(styleName ?? "", out s)) return s;
            foreach (GUIStyle c in customStyles) if (c != null && string.Equals(c.name, styleName, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }
        public GUIStyle GetStyle(string styleName) { return FindStyle(styleName) ?? new GUIStyle { name = styleName ?? "" }; }
    }

    public sealed class GUILayoutOption
    {
        internal readonly string kind; internal readonly object value;
        internal GUILayoutOption(string kind, object value) { this.kind = kind; this.value = value; }
    }

    public static class GUI
    {
        /// <summary>Stand-in only: what the OnGUI code showed during the current frame, one line per control
        /// ("Button: Start", "Label: Score 10"...). Cleared at the start of each frame.</summary>
        public static readonly List<string> Shown = new List<string>();

        private static GUISkin currentSkin;
        public static GUISkin skin { get { return currentSkin ?? (currentSkin = new GUISkin()); } set { currentSkin = value; } }
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static int depth { get; set; }
        public static bool enabled { get; set; } = true;
        public static bool changed { get; set; }
        public static string tooltip { get; set; } = "";

        internal static void ResetState()
        {
            Shown.Clear(); currentSkin = null; matrix = Matrix4x4.identity; color = backgroundColor = contentColor = Color.white;
            depth = 0; enabled = true; changed = false; tooltip = "";
        }

        internal static void Show(string kind, string text) { Shown.Add(kind + ": " + (text ?? "")); }
        internal static string Text(GUIContent c) { return c == null ? "" : !string.IsNullOrEmpty(c.text) ? c.text : c.image != null ? "[" + c.image.name + "]" : ""; }
        internal static string Text(Texture t) { return t == null ? "" : "[" + t.name + "]"; }
        /// <summary>True if the host clicked a control with this label this frame; the click is used up.</summary>
        internal static bool Clicked(string label)
        {
            if (!enabled) return false;
            int i = HostInput.guiClicks.IndexOf(label ?? "");
            if (i < 0) return false;
            HostInput.guiClicks.RemoveAt(i);
            changed = true;
            return true;
        }
        internal static bool Toggled(bool value, string label)
        {
            Show("Toggle", (value ? "[x] " : "[ ] ") + label);
            return Clicked(label) ? !value : value;
        }
        internal static int Pick(int selected, string[] texts, string kind)
        {
            for (int i = 0; i < texts.Length; i++) Show(kind, (i == selected ? "[x] " : "[ ] ") + texts[i]);
            for (int i = 0; i < texts.Length; i++) if (Clicked(texts[i])) return i;
            return selected;
        }
        internal static string[] Texts(GUIContent[] contents) { return Array.ConvertAll(contents ?? new GUIContent[0], Text); }

        public static void Label(Rect position, string text) { Show("Label", text); }
        public static void Label(Rect position, string text, GUIStyle style) { Show("Label", text); }
        public static void Label(Rect position, GUIContent content) { Show("Label", Text(content)); }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { Show("Label", Text(content)); }
        public static void Label(Rect position, Texture image) { Show("Label", Text(image)); }
        public static void Label(Rect position, Texture image, GUIStyle style) { Show("Label", Text(image)); }

        public static void Box(Rect position, string text) { Show("Box", text); }
        public static void Box(Rect position, string text, GUIStyle style) { Show("Box", text); }
        public static void Box(Rect position, GUIContent content) { Show("Box", Text(content)); }
        public static void Box(Rect position, GUIContent content, GUIStyle style) { Show("Box", Text(content)); }
        public static void Box(Rect position, Texture image) { Show("Box", Text(image)); }
        public static void Box(Rect position, Texture image, GUIStyle style) { Show("Box", Text(image)); }

        public static bool Button(Rect position, string text) { Show("Button", text); return Clicked(text); }
        public static bool Button(Rect position, string text, GUIStyle style) { Show("Button", text); return Clicked(text); }
        public static bool Button(Rect position, GUIContent content) { string t = Text(content); Show("Button", t); return Clicked(t); }
        public static bool Button(Rect position, GUIContent content, GUIStyle style) { string t = Text(content); Show("Button", t); return Clicked(t); }
        public static bool Button(Rect position, Texture image) { string t = Text(image); Show("Button", t); return Clicked(t); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { string t = Text(image); Show("Button", t); return Clicked(t); }
        public static bool RepeatButton(Rect position, string text) { return Button(position, text); }
        public static bool RepeatButton(Rect position, string text, GUIStyle style) { return Button(position, text); }

        public static string TextField(Rect position, string text) { Show("TextField", text); return text; }
        public static string TextField(Rect position, string text, int maxLength) { Show("TextField", text); return text; }
        public static string TextField(Rect position, string text, GUIStyle style) { Show("TextField", text); return text; }
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { Show("TextField", text); return text; }
        public static string PasswordField(Rect position, string password, char maskChar) { Show("PasswordField", new string(maskChar, (password ?? "").Length)); return password; }
        public static string TextArea(Rect position, string text) { Show("TextArea", text); return text; }
        public static string TextArea(Rect position, string text, int maxLength) { Show("TextArea", text); return text; }
        public static string TextArea(Rect position, string text, GUIStyle style) { Show("TextArea", text); return text; }
        public static string TextArea(Rect position, string text, int maxLength, GUIStyle style) { Show("TextArea", text); return text; }

        public static bool Toggle(Rect position, bool value, string text) { return Toggled(value, text); }
        public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Toggled(value, text); }
        public static bool Toggle(Rect position, bool value, GUIContent content) { return Toggled(value, Text(content)); }
        public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style) { return Toggled(value, Text(content)); }
        public static int Toolbar(Rect position, int selected, string[] texts) { return Pick(selected, texts, "Toolbar"); }
        public static int Toolbar(Rect position, int selected, string[] texts, GUIStyle style) { return Pick(selected, texts, "Toolbar"); }
        public static int Toolbar(Rect position, int selected, GUIContent[] contents) { return Pick(selected, Texts(contents), "Toolbar"); }
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) { return Pick(selected, texts, "SelectionGrid"); }
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount, GUIStyle style) { return Pick(selected, texts, "SelectionGrid"); }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb) { return value; }
        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) { return value; }
        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb) { return value; }
        public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue) { return value; }
        public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue, GUIStyle style) { return value; }
        public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue) { return value; }
        public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue, GUIStyle style) { return value; }

        public static void DrawTexture(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { }

        public static void BeginGroup(Rect position) { }
        public static void BeginGroup(Rect position, string text) { Show("Group", text); }
        public static void BeginGroup(Rect position, GUIStyle style) { }
        public static void BeginGroup(Rect position, string text, GUIStyle style) { Show("Group", text); }
        public static void EndGroup() { }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { return scrollPosition; }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar) { return scrollPosition; }
        public static void EndScrollView() { }
        public static void EndScrollView(bool handleScrollWheel) { }
        public static void ScrollTo(Rect position) { }

        public delegate void WindowFunction(int id);
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Show("Window", text);
            if (func != null) func(id);
            return clientRect;
        }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return Window(id, clientRect, func, text); }
        public static void DragWindow() { }
        public static void DragWindow(Rect position) { }
        public static void FocusWindow(int windowID) { }
        public static void BringWindowToFront(int windowID) { }

        public static void SetNextControlName(string name) { }
        public static string GetNameOfFocusedControl() { return ""; }
        public static void FocusControl(string name) { }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
        public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption("MinWidth", minWidth); }
        public static GUILayoutOption MaxWidth(float maxWidth) { return new GUILayoutOption("MaxWidth", maxWidth); }
        public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption("MinHeight", minHeight); }
        public static GUILayoutOption MaxHeight(float maxHeight) { return new GUILayoutOption("MaxHeight", maxHeight); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption("ExpandWidth", expand); }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption("ExpandHeight", expand); }

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Show("Label", text); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Show("Label", text); }
        public static void Label(GUIContent content, params GUILayoutOption[] options) { GUI.Show("Label", GUI.Text(content)); }
        public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { GUI.Show("Label", GUI.Text(content)); }
        public static void Label(Texture image, params GUILayoutOption[] options) { GUI.Show("Label", GUI.Text(image)); }
        public static void Box(string text, params GUILayoutOption[] options) { GUI.Show("Box", text); }
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Show("Box", text); }
        public static void Box(GUIContent content, params GUILayoutOption[] options) { GUI.Show("Box", GUI.Text(content)); }
        public static void Box(Texture image, params GUILayoutOption[] options) { GUI.Show("Box", GUI.Text(image)); }

        public static bool Button(string text, params GUILayoutOption[] options) { GUI.Show("Button", text); return GUI.Clicked(text); }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Show("Button", text); return GUI.Clicked(text); }
        public static bool Button(GUIContent content, params GUILayoutOption[] options) { string t = GUI.Text(content); GUI.Show("Button", t); return GUI.Clicked(t); }
        public static bool Button(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { string t = GUI.Text(content); GUI.Show("Button", t); return GUI.Clicked(t); }
        public static bool Button(Texture image, params GUILayoutOption[] options) { string t = GUI.Text(image); GUI.Show("Button", t); return GUI.Clicked(t); }
        public static bool RepeatButton(string text, params GUILayoutOption[] options) { return Button(text, options); }

        public static string TextField(string text, params GUILayoutOption[] options) { GUI.Show("TextField", text); return text; }
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { GUI.Show("TextField", text); return text; }
        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Show("TextField", text); return text; }
        public static string PasswordField(string password, char maskChar, params GUILayoutOption[] options) { GUI.Show("PasswordField", new string(maskChar, (password ?? "").Length)); return password; }
        public static string TextArea(string text, params GUILayoutOption[] options) { GUI.Show("TextArea", text); return text; }
        public static string TextArea(string text, int maxLength, params GUILayoutOption[] options) { GUI.Show("TextArea", text); return text; }
        public static string TextArea(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Show("TextArea", text); return text; }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Toggled(value, text); }
        public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Toggled(value, text); }
        public static bool Toggle(bool value, GUIContent content, params GUILayoutOption[] options) { return GUI.Toggled(value, GUI.Text(content)); }
        public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options) { return GUI.Pick(selected, texts, "Toolbar"); }
        public static int Toolbar(int selected, string[] texts, GUIStyle style, params GUILayoutOption[] options) { return GUI.Pick(selected, texts, "Toolbar"); }
        public static int Toolbar(int selected, GUIContent[] contents, params GUILayoutOption[] options) { return GUI.Pick(selected, GUI.Texts(contents), "Toolbar"); }
        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) { return GUI.Pick(selected, texts, "SelectionGrid"); }
        public static int SelectionGrid(int selected, string[] texts, int xCount, GUIStyle style, params GUILayoutOption[] options) { return GUI.Pick(selected, texts, "SelectionGrid"); }
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) { return value; }
        public static float VerticalSlider(float value, float topValue, float bottomValue, params GUILayoutOption[] options) { return value; }
        public static float HorizontalScrollbar(float value, float size, float leftValue, float rightValue, params GUILayoutOption[] options) { return value; }
        public static float VerticalScrollbar(float value, float size, float topValue, float bottomValue, params GUILayoutOption[] options) { return value; }

        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void BeginHorizontal(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Show("Group", text); }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void BeginVertical(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Show("Group", text); }
        public static void EndVertical() { }
        public static void BeginArea(Rect screenRect) { }
        public static void BeginArea(Rect screenRect, string text) { GUI.Show("Area", text); }
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void BeginArea(Rect screenRect, string text, GUIStyle style) { GUI.Show("Area", text); }
        public static void BeginArea(Rect screenRect, Texture image) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options) { return GUI.Window(id, screenRect, func, text); }
    }

    public static class GUIUtility
    {
        public static int hotControl { get; set; }
        public static int keyboardControl { get; set; }
        public static Vector2 GUIToScreenPoint(Vector2 guiPoint) { return guiPoint; }
        public static Vector2 ScreenToGUIPoint(Vector2 screenPoint) { return screenPoint; }
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) { }
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
    }
}
