// Stand-in for the ex2D sprite plug-in's text component (exSpriteFont): keeps the text and colors the game sets; nothing is drawn.
using UnityEngine;

/// <summary>A line (or lines, split at '\n') of text. There is no font data: every character is 16 units wide
/// and a line 32 units high.</summary>
public class exSpriteFont : exSpriteBase
{
    public string text = "";
    public Color topColor = Color.white;
    public Color botColor = Color.white;

    /// <summary>Measures the text. lineWidths and lineHeights are per line, in font units; width and height
    /// are the whole text's size multiplied by scale (mesh units); fontWidth and fontHeight the same size in
    /// font units.</summary>
    public void CalculateSize(out float[] lineWidths, out float[] lineHeights, out float width, out float height,
                              out float fontWidth, out float fontHeight)
    {
        string[] lines = (text ?? "").Split('\n');
        lineWidths = new float[lines.Length];
        lineHeights = new float[lines.Length];
        const float lineHeight = 32f;
        fontWidth = 0f;
        for (int i = 0; i < lines.Length; i++)
        {
            float w = lines[i].Length * 16f;
            lineWidths[i] = w;
            lineHeights[i] = lineHeight;
            if (w > fontWidth) fontWidth = w;
        }
        fontHeight = lineHeight * lines.Length;
        width = Mathf.Abs(fontWidth * scale.x);
        height = Mathf.Abs(fontHeight * scale.y);
    }

    /// <summary>As ForceUpdateMesh: nothing is drawn; the mesh gets the text's bounds.</summary>
    public void UpdateMesh(Mesh mesh) { ForceUpdateMesh(mesh); }

    internal override Vector2 UnscaledSize()
    {
        float[] lw, lh;
        float w, h, fw, fh;
        CalculateSize(out lw, out lh, out w, out h, out fw, out fh);
        return new Vector2(fw, fh);
    }
}
