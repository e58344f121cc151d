using UnityEngine;

/// <summary>
/// A tile of the map's strip. The copies of a tile share its mesh, so moving the texture on one tile (SetUVPose)
/// moves it on all of them.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class MeshTiler : MonoBehaviour {
	private Mesh mesh;
	private Vector2[] baseUV;
	
	private void Awake() {
		this.mesh = this.GetComponent<MeshFilter>().sharedMesh;
		this.baseUV = this.mesh.uv;
	}
	
	/// <summary>
	/// The tile's bounds in the world.
	/// </summary>
	public Bounds GetBounds() {
		return this.GetComponent<Renderer>().bounds;
	}
	
	/// <summary>
	/// Moves the texture of the shared mesh by pose from where it was at the start.
	/// </summary>
	public void SetUVPose(Vector2 pose) {
		var uv = new Vector2[this.baseUV.Length];
		for (int i = 0, imax = uv.Length; i < imax; ++i) {
			uv[i] = this.baseUV[i] + pose;
		}
		this.mesh.uv = uv;
	}
}
