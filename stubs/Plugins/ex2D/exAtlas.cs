// Stand-in for the ex2D sprite plug-in's atlas (exAtlas): a list of named sprites; there is no texture.
using System.Collections.Generic;

/// <summary>An atlas of sprites. In place of the editor's data, the host fills <see cref="elements"/>;
/// a sprite's index is its place in that list.</summary>
public class exAtlas : UnityEngine.Object
{
    /// <summary>One sprite of the atlas: its name and its size in mesh units.</summary>
    public class Element
    {
        public string name;
        public float width;
        public float height;
    }

    public List<Element> elements = new List<Element>();

    /// <summary>The index of the sprite with this name in the atlas's list, or -1 if there is none.</summary>
    public int GetIndexByName(string name)
    {
        for (int i = 0; i < elements.Count; i++)
            if (elements[i].name == name) return i;
        return -1;
    }
}
