// Stand-in for the ex2D sprite plug-in's base component (exPlane): keeps the values the game sets; nothing is drawn.
using UnityEngine;

/// <summary>The root of ex2D's components (sprites and sprite fonts). Enabling or disabling it is the Behaviour's own flag.</summary>
public class exPlane : MonoBehaviour
{
    /// <summary>Which parts of the mesh are to be rebuilt; kept only, since no mesh is built.</summary>
    [System.Flags]
    public enum UpdateFlags
    {
        None = 0,
        Color = 1,
    }

    public UpdateFlags updateFlags = UpdateFlags.None;
}
