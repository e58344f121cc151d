using UnityEngine;

/// <summary>
/// The hero's cloak in the Hermes battle: like Cmp_Cloak it turns after the way its anchor moves,
/// but the anchor is a node of the battle model, handed over by the battle visual.
/// </summary>
public class Cmp_BattleCloack : MonoBehaviour
{
	/// <summary>
	/// Converts the radians of Atan2 to degrees.
	/// </summary>
	private const float RAD2DEG = 57.295776f;
	private Transform anchorTransform;
	private Transform t;
	private Vector2 oldPosition;

	public void SetAnchor(Transform anchor)
	{
		this.anchorTransform = anchor;
		this.t = this.transform;
		// Starting one unit behind the anchor gives a first heading of straight along +x.
		this.oldPosition = (Vector2) (this.anchorTransform.position - new Vector3(1f, 0.0f, 0.0f));
	}

	private void Update()
	{
		if (this.anchorTransform == null)
			return;
		Vector2 vector2 = (Vector2) this.anchorTransform.position;
		Vector2 normalized = MathUtil.NormalizedSafe(vector2 - this.oldPosition);
		// Turns toward the anchor's heading at up to 360 degrees a second, so the cloak trails
		// rather than snaps; skipped while paused.
		if ((double) Time.deltaTime > 0.0)
			this.t.rotation = Quaternion.RotateTowards(this.t.rotation, Quaternion2DHelper.RotationWithDegrees(Mathf.Atan2(normalized.y, normalized.x) * RAD2DEG), 360f * Time.deltaTime);
		this.oldPosition = vector2;
	}
}
