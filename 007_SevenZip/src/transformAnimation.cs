/*
 * Swings a weight on a rigid rod around this object's position and turns the listed transforms to
 * point at it. LateUpdate steps the weight first, then assigns every transform one rotation built
 * from the pivot-to-weight direction.
 */
using UnityEngine;

public class transformAnimation : MonoBehaviour
{
	[SerializeField]
	private Transform[] transforms;

	[SerializeField]
	private Transform weight;

	private Transform t;

	private Vector3 old;

	private float dist;

	private static Quaternion convertTo2d = Quaternion.Euler(270f, 0f, 0f);

	private void Awake()
	{
		if (this.transforms == null)
		{
			base.enabled = false;
			return;
		}
		this.t = base.transform;
		this.dist = MathUtil.Distance(this.t.position, this.weight.position);
		this.old = this.weight.position;
	}

	private void UpdatePhysics()
	{
		float deltaTime = Time.deltaTime;
		Vector3 position = this.weight.position;
		Vector3 vector = position;
		// Velocity comes from the last two positions. Gravity lowers y by 9.8 times the frame
		// time, and the weight is kept no higher than the pivot.
		position += position - this.old;
		position.y -= 9.8f * deltaTime;
		Vector3 position2 = this.t.position;
		position.y = MathUtil.Min(position.y, position2.y);
		position -= position2;
		position = MathUtil.NormalizedSafe(position);
		// Projecting back onto the rod keeps the weight at the distance measured in Awake.
		position = position2 + position * this.dist;
		// The next step carries only (1 - deltaTime) of this frame's motion, which damps the
		// swing.
		this.old = vector + (position - vector) * deltaTime;
		this.weight.position = position;
	}

	private void LateUpdate()
	{
		this.UpdatePhysics();
		Quaternion localRotation = Quaternion.LookRotation(this.weight.position - base.transform.position, Vector3.forward) * transformAnimation.convertTo2d;
		Transform[] array = this.transforms;
		for (int i = 0; i < array.Length; i++)
		{
			Transform transform = array[i];
			transform.localRotation = localRotation;
		}
	}
}
