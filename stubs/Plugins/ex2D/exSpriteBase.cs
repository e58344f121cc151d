// Stand-in for the ex2D sprite plug-in (exSpriteBase): keeps the values the game sets; nothing is drawn.
using UnityEngine;

/// <summary>What sprites and sprite fonts share: their scale, offset and shear, kept as set.</summary>
public class exSpriteBase : exPlane
{
    /// <summary>The size multiplier of the sprite's mesh, apart from the transform's scale.</summary>
    public Vector2 scale = Vector2.one;
    /// <summary>The shift of the mesh from the transform's position, in mesh units.</summary>
    public Vector2 offset = Vector2.zero;
    public Vector2 shear = Vector2.zero;

    /// <summary>The mesh's size before scale; each kind of sprite measures its own.</summary>
    internal virtual Vector2 UnscaledSize() { return Vector2.zero; }

    /// <summary>Nothing is drawn: the mesh only gets bounds of the sprite's scaled size around its offset,
    /// so that callers measuring the mesh find the sprite's size.</summary>
    public virtual void ForceUpdateMesh(Mesh mesh)
    {
        if (mesh == null) return;
        Vector2 size = UnscaledSize();
        mesh.bounds = new Bounds(new Vector3(offset.x, offset.y, 0f),
                                 new Vector3(Mathf.Abs(size.x * scale.x), Mathf.Abs(size.y * scale.y), 0f));
    }
}
