using UnityEngine;

/// <summary>
/// The texture coordinates of a FrameManager's mesh, calculated once from the model and shared by its instances.
/// </summary>
public class FrameData {
	public Vector2[] uv;
	
	public FrameData(Vector2[] uv) {
		this.uv = uv;
	}
	
	/// <summary>
	/// Moves the coordinates into a part of the texture, as MdAnimation does with its meshes. Example: tiling (2, 2)
	/// and offset (0.5, 0) turn uv (1, 1) into (1, 0.5).
	/// </summary>
	public void OffsetUV(Vector2 tiling, Vector2 offset) {
		for (int i = 0, imax = this.uv.Length; i < imax; ++i) {
			var st = this.uv[i];
			st.x = st.x / tiling.x + offset.x;
			st.y = st.y / tiling.y + offset.y;
			this.uv[i] = st;
		}
	}
}
