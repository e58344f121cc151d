using UnityEngine;

/// <summary>
/// Draw order of the play objects by depth: layer 0 is drawn in front and each higher layer
/// further back. Within a layer a live object is in front of a dead one, and with isometry a
/// higher object sits behind a lower one. All layers stay within one unit of z = 0.
/// </summary>
public static class DrawingOrder
{
	private const float LAYER_DEPTH = 0.1f;

	private const float DEAD_DEPTH = 0.05f;

	private const float ISOMETRY_DEPTH = 0.001f;

	/// <summary>
	/// Sets the world z of the object; x and y are kept.
	/// </summary>
	public static void SetLayer(Transform target, int layer, bool live = false, bool isometry = false)
	{
		Vector3 pos = target.position;
		pos.z = layer * LAYER_DEPTH + (live ? 0f : DEAD_DEPTH) + (isometry ? pos.y * ISOMETRY_DEPTH : 0f);
		target.position = pos;
	}
}
