// Stand-in for the ex2D sprite plug-in (exSprite): keeps the values the game sets; nothing is drawn.
using UnityEngine;

/// <summary>A sprite showing one element of an atlas. Its width and height are the element's size,
/// or the values given to them while it shows none.</summary>
public class exSprite : exSpriteBase
{
    public exAtlas atlas;
    /// <summary>The element's place in the atlas's list (-1: none).</summary>
    public int index = -1;
    public Color color = Color.white;

    private float ownWidth;
    private float ownHeight;

    public float width
    {
        get { exAtlas.Element e = Element(); return e != null ? e.width : ownWidth; }
        set { ownWidth = value; }
    }

    public float height
    {
        get { exAtlas.Element e = Element(); return e != null ? e.height : ownHeight; }
        set { ownHeight = value; }
    }

    /// <summary>The sprite's rectangle in world space: its scaled size around its position and offset
    /// (rotation is not taken into account).</summary>
    public Rect boundingRect
    {
        get
        {
            Vector3 world = transform.lossyScale;
            float w = Mathf.Abs(width * scale.x * world.x);
            float h = Mathf.Abs(height * scale.y * world.y);
            Vector3 p = transform.position;
            float cx = p.x + offset.x * world.x;
            float cy = p.y + offset.y * world.y;
            return new Rect(cx - w * 0.5f, cy - h * 0.5f, w, h);
        }
    }

    /// <summary>Shows the element at this index of this atlas.</summary>
    /// <param name="refreshMesh">Nothing is drawn, so it changes nothing here.</param>
    public void SetSprite(exAtlas atlas, int index, bool refreshMesh = true)
    {
        this.atlas = atlas;
        this.index = index;
    }

    /// <summary>Mirrors the sprite left to right: its horizontal scale changes sign.</summary>
    public void HFlip()
    {
        scale = new Vector2(-scale.x, scale.y);
    }

    internal override Vector2 UnscaledSize() { return new Vector2(width, height); }

    private exAtlas.Element Element()
    {
        if (atlas == null || index < 0 || index >= atlas.elements.Count) return null;
        return atlas.elements[index];
    }
}
