/*
 * Keeps a MeshRenderer and a MeshFilter on the object and rebuilds their mesh whenever the text,
 * color or anchor change, with subclasses building the actual mesh through GenerateMesh.
 * UpdateMesh looks up each component on first use and adds it if it is absent. It then takes the
 * material from the generator. The current mesh is destroyed when there is no generator, when the
 * text is empty, or when generation fails. Awake unassigns any mesh the filter already holds and
 * then builds a new one.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public abstract class TextRendererBase : MonoBehaviour{

	[SerializeField]
	protected TextGenerator generator;

	protected MeshRenderer mr;
	protected MeshFilter mf;

	public void SetGenerator(TextGenerator generator) {
		this.generator = generator;
	}

	[HideInInspector][SerializeField]
	protected string text = string.Empty;
	public string Text {
		get { return text; }
		set {
			if (text != value) {
				text = value;
				UpdateMesh();
			}
		}
	}
	[SerializeField][HideInInspector]
	protected Color color = Color.white;
	public Color TextColor {
		get { return color; }
		set {
			if (!color.Equals(value)) {
				color = value;
				UpdateMesh();
			}
		}
	}
	[HideInInspector][SerializeField]
	protected TextAnchor anchor = TextAnchor.MiddleCenter;
	public TextAnchor Anchor {
		get { return anchor; }
		set {
			if (anchor != value) {
				anchor = value;
				UpdateMesh();
			}
		}
	}

	protected abstract bool GenerateMesh(ref Mesh mesh);

	public virtual void UpdateMesh() {
		if (mr == null) {
			mr = GetComponent<MeshRenderer>();
			if (mr == null) {
				mr = gameObject.AddComponent<MeshRenderer>();
			}
			// Shadows are switched off only once, when the renderer is first cached.
			mr.receiveShadows = mr.castShadows = false;
		}

		if (mf == null) {
			mf = GetComponent<MeshFilter>();
			if (mf == null) {
				mf = gameObject.AddComponent<MeshFilter>();
			}
		}

		if (generator != null) {
			mr.sharedMaterial = generator.FontMaterial;
			if (!String.IsNullOrEmpty(text)) {
				// The filter's mesh goes in by ref, so GenerateMesh can reuse it or replace it,
				// and the result is assigned back to the filter.
				Mesh currentMesh = mf.sharedMesh;
				if (GenerateMesh(ref currentMesh)) {
					mf.sharedMesh = currentMesh;
				} else if (mf.sharedMesh != null) {
					// Passing false keeps DestroyImmediate from destroying a mesh that is a
					// project asset.
					DestroyImmediate(mf.sharedMesh, false);
					mf.sharedMesh = null;	
				}
			} else if (mf.sharedMesh != null) {
				DestroyImmediate(mf.sharedMesh, false);
				mf.sharedMesh = null;
			}
		} else {
			mr.sharedMaterial = null;
			if (mf.sharedMesh != null) {
				DestroyImmediate(mf.sharedMesh, false);
				mf.sharedMesh = null;
			}
		}
	}

	void Awake() {
		if (mf == null) {
			mf = GetComponent<MeshFilter>();
			// The mesh is unassigned but not destroyed, so the next UpdateMesh passes null to
			// GenerateMesh.
			if (mf != null && mf.sharedMesh != null) {
				mf.sharedMesh = null;
			}
		}
		UpdateMesh();
	}
}
