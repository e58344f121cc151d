using UnityEngine;

/// <summary>
/// A mesh of a model whose texture coordinates come from frame data: the model's prefab calculates the data once
/// (CalculateData) and each instance built from it takes it (Init).
/// </summary>
[RequireComponent(typeof(MeshFilter))]
public class FrameManager : MonoBehaviour {
	
	public FrameData CalculateData() {
		var mesh = this.GetComponent<MeshFilter>().sharedMesh;
		return new FrameData(mesh != null ? mesh.uv : new Vector2[0]);
	}
	
	/// <summary>
	/// Gives this instance its own copy of the mesh with the data's coordinates.
	/// </summary>
	public void Init(FrameData data) {
		var filter = this.GetComponent<MeshFilter>();
		if (filter.sharedMesh == null || data.uv.Length != filter.sharedMesh.vertexCount) {
			return;
		}
		filter.mesh.uv = data.uv;
	}
}
