// Stand-in for the ex2D sprite plug-in's bitmap font (exBitmapFont): only the measures that size a text; there is no texture.
using System.Collections.Generic;

/// <summary>A bitmap font's measures, in font units; the host sets them in place of the editor's data.</summary>
public class exBitmapFont : UnityEngine.Object
{
    /// <summary>The height of a line of text.</summary>
    public float lineHeight = 32f;
    /// <summary>How far a character moves the pen when <see cref="advances"/> does not name it.</summary>
    public float defaultAdvance = 16f;
    /// <summary>How far each character moves the pen.</summary>
    public Dictionary<char, float> advances = new Dictionary<char, float>();

    internal float Advance(char c)
    {
        float a;
        return advances.TryGetValue(c, out a) ? a : defaultAdvance;
    }
}
