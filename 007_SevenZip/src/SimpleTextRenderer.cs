/*
 * Text renderer that keeps a 2D scale alongside the base text, color and anchor. Each setter and
 * SetParameters overload rebuilds the mesh through UpdateMesh after changing them.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SimpleTextRenderer : TextRendererBase
{
	[HideInInspector]
	[SerializeField]
    private Vector2 scale = Vector2.one;

    public Vector2 Scale
    {
        get
        {
            return scale;
        }
        set
        {
            // Assigning an equal scale skips the mesh rebuild.
            if (!scale.Equals(value))
            {
                scale = value;
                UpdateMesh();
            }
        }
    }
	
	public void SetParameters(Color color, Vector3 scale, TextAnchor anchor = TextAnchor.MiddleCenter)
	{
		this.color = color;
		// The Vector3 argument converts implicitly to Vector2, so its z component is dropped.
		this.scale = scale;
		this.anchor = anchor;
		UpdateMesh();
	}
	
	public void SetParameters(string text, Color color, Vector3 scale, TextAnchor anchor = TextAnchor.MiddleCenter)
	{
		this.text = text;
		this.color = color;
		this.scale = scale;
		this.anchor = anchor;
		UpdateMesh();
	}

    protected override bool GenerateMesh(ref Mesh mesh)
    {
        return generator.GenerateSimpleTextMesh(ref mesh, text, ref color, ref scale, anchor);
    }
}
