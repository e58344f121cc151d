using UnityEngine;

/// <summary>
/// The baked key-frame animation of an MdAnimation, as one piece: node positions, rotations and scales per frame,
/// which nodes are scaled, the start and length of each clip, and the frame data of its FrameManagers and
/// FrameScalers.
/// </summary>
public class MdAnimData {
	public Vector3[] pos;
	public Quaternion[] quat;
	public Vector3[] scale;
	public bool[] scaleMap;
	public float[] startTime;
	public float[] lenght;
	public Vector3[] frmAnimation;
	public Vector3[] frmScaler;
	
	public MdAnimData(Vector3[] pos, Quaternion[] quat, Vector3[] scale, bool[] scaleMap, float[] startTime, float[] lenght, Vector3[] frmAnimation, Vector3[] frmScaler) {
		this.pos = pos;
		this.quat = quat;
		this.scale = scale;
		this.scaleMap = scaleMap;
		this.startTime = startTime;
		this.lenght = lenght;
		this.frmAnimation = frmAnimation;
		this.frmScaler = frmScaler;
	}
}
