/*
 * Lays out the text of the base renderer in space, adding offset, rotation angle, scale and
 * alignment to its text, color and anchor, and hands all of them to the generator to build the
 * mesh. Each property setter rebuilds the mesh only when the new value differs from the stored
 * one. The SetParameters overloads assign many settings at once and then rebuild a single time.
 */
using System;
using UnityEngine;


[ExecuteInEditMode]
public class TextRenderer : TextRendererBase {

	[SerializeField][HideInInspector]
	private Vector3 offset = Vector3.zero;
	public Vector3 Offset {
        get { return offset; }
        set {
			// Equals compares the components exactly, so any change in a component causes a
			// rebuild.
			if (!offset.Equals(value)) {
                offset = value;
                UpdateMesh();
            }
        }
	}

	[SerializeField][HideInInspector]
	private Vector3 angle = Vector3.zero;
	public Vector3 Angle {
        get { return angle; }
		set {
			if (!angle.Equals(value)) {
                angle = value;
                UpdateMesh();
            }
        }
	}
	[SerializeField][HideInInspector]
	private Vector3 scale = Vector3.one;
	public Vector3 Scale {
        get { return scale; }
		set {
			if (!scale.Equals(value)) {
                scale = value;
                UpdateMesh();
            }
        }
	}
	[SerializeField][HideInInspector]
	private TextAlignmentEx align = TextAlignmentEx.Center;
	public TextAlignmentEx Align {
        get { return align; }
        set {
			if (align != value) {
                align = value;
                UpdateMesh();
            }
        }
    }


	/// <summary>
	/// Assigns the backing fields directly, skipping the setters, so the mesh is rebuilt once
	/// rather than once per changed setting; the stored text is left as it is.
	/// </summary>
	public void SetParameters(Color color, Vector3 offset, Vector3 angle, Vector3 scale, TextAlignmentEx align = TextAlignmentEx.Center, TextAnchor anchor = TextAnchor.MiddleCenter) {
		this.color = color;
		this.offset = offset;
		this.angle = angle;
		this.scale = scale;
		this.align = align;
		this.anchor = anchor;
		UpdateMesh();
	}

	public void SetParameters(string text, Color color, Vector3 offset, Vector3 angle, Vector3 scale, TextAlignmentEx align = TextAlignmentEx.Center, TextAnchor anchor = TextAnchor.MiddleCenter) {
		this.text = text;
		this.color = color;
		this.offset = offset;
		this.angle = angle;
		this.scale = scale;
		this.align = align;
		this.anchor = anchor;
		UpdateMesh();
	}

	/// <summary>
	/// Because these fields go in by ref, the generator can write new values back into them; a
	/// false result makes UpdateMesh destroy the current mesh.
	/// </summary>
	protected override bool GenerateMesh(ref Mesh mesh) {
		return generator.GenerateTextMesh(ref mesh, text, ref color, ref offset, ref angle, ref scale, align, anchor);
	}



}
