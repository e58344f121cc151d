using UnityEngine;

/// <summary>
/// Where the battle camera goes: an offset from the battle, a zoom factor and the seconds the
/// camera takes to get there.
/// </summary>
public class BattleCameraSettings
{
	public Vector3 Offset { get; private set; }
	public float Zoom { get; private set; }
	public float Time { get; private set; }

	public BattleCameraSettings(Vector3 offset, float zoom, float time)
	{
		Offset = offset;
		Zoom = zoom;
		Time = time;
	}
}
