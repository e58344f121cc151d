using UnityEngine;

/// <summary>
/// A mesh of a model whose texture coordinates come from frame data: the model's prefab calculates the data once
/// (CalculateData) and each instance built from it takes it (Init).
/// </summary>
[RequireComponent(typeof(MeshFilter))]
public class FrameManager : MonoBehaviour {
	
	public FrameData CalculateData() {
		return new FrameData(this.GetComponent<MeshFilter>().sharedMesh.uv);
	}
	
	/// <summary>
	/// Gives this instance its own copy of the mesh with the data's coordinates.
	/// </summary>
	public void Init(FrameData data) {
		this.GetComponent<MeshFilter>().mesh.uv = data.uv;
	}
}
