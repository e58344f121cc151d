using UnityEngine;

/// <summary>
/// A mesh of a model that other components rewrite (the combo's digits): it hands out the mesh of this instance and
/// takes in its new vertices.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
public class FrameScaler : MonoBehaviour {
	
	/// <summary>
	/// This instance's own copy of the mesh.
	/// </summary>
	public Mesh GetMesh() {
		return this.GetComponent<MeshFilter>().mesh;
	}
	
	/// <summary>
	/// Takes in the vertices written to the mesh: its bounds are calculated again.
	/// </summary>
	public void UpdateMeshData() {
		this.GetMesh().RecalculateBounds();
	}
}
