/*
 * Rotates a two-bone 2D chain, shoulder then elbow, so the end of the lower bone reaches toward a
 * controller transform. BuildLimb takes both bone lengths and rest angles from the pose at setup,
 * either in Awake when Shoulder is set in the inspector or in Initialize. Build needs that data
 * first; LimbUpdater calls it every LateUpdate.
 */
using UnityEngine;

public class Limb : MonoBehaviour {
	[SerializeField]
	Transform Shoulder;
	[SerializeField]
	Transform Elbow;
	[SerializeField]
	Transform Controller;
	
	[SerializeField]
	float dir = 1f;
	
	float dist, distBottom, delta, deltaBottom, minDist, maxDist, sqrDist, sqrDistBottom, doubleDist;

	public float MaxDistance { get { return maxDist; } }

	public Vector2 ShoulderPosition { get { return (Vector2)Shoulder.position; } }
	public Transform ElbowBone { get { return Elbow; } }
	public Transform Parent { get { return Shoulder.parent; } }

	void BuildLimb () {
		Vector2	S = (Vector2)Shoulder.position;
		Vector2	E = (Vector2)Elbow.position;
		Vector2	C = (Vector2)Controller.position;
		dist = MathUtil.Distance(S, E);
		distBottom = MathUtil.Distance(E, C);
		delta = Mathf.Atan2(E.y - S.y, E.x - S.x);
		deltaBottom = Mathf.Atan2(C.y - E.y, C.x - E.x);
		// The target distance is clamped between 0.01 and 0.01 short of full extension, so Build
		// never divides by zero.
		minDist = 0.01f;
		maxDist = dist + distBottom - 0.01f;
		sqrDist = dist * dist;
		sqrDistBottom = distBottom * distBottom;
		doubleDist = dist + dist;
	}
	
	void Awake () {
		if (Shoulder != null)
			BuildLimb();
	}
	
	public void Initialize (Transform Shoulder, Transform Elbow, Transform Controller, float dir = 1f) {
		this.Shoulder = Shoulder;
		this.Elbow = Elbow;
		this.Controller = Controller;
		this.dir = dir;
		BuildLimb();
	}
	
	public void Build () {
		Vector2	S = (Vector2)Shoulder.position;
		Vector2	C = (Vector2)Controller.position;
		float dist = MathUtil.Distance(S, C);
		if (dist > maxDist) {
			dist = maxDist;
			C.x -= S.x;
			C.y -= S.y;
			C = MathUtil.NormalizedSafe(C);
			C.x = S.x + C.x * dist;
			C.y = S.y + C.y * dist;
		} else if (dist < minDist) {
			dist = minDist;
			C.x -= S.x;
			C.y -= S.y;
			C = MathUtil.NormalizedSafe(C);
			C.x = S.x + C.x * dist;
			C.y = S.y + C.y * dist;
		}
		// The law of cosines gives the shoulder's angle off the target line. With both bones 1 and
		// the target 1 away, (1 + 1 - 1) / (2 * 1 * 1) = 0.5, which is 60 degrees; dir's sign
		// picks the side.
		float b0 = Mathf.Atan2(C.y - S.y, C.x - S.x) + dir * Mathf.Acos(Mathf.Clamp((sqrDist + dist * dist - sqrDistBottom) / (doubleDist * dist), -1f, 1f));
		Vector2	E = new Vector2(S.x + Mathf.Cos(b0) * this.dist, S.y + Mathf.Sin(b0) * this.dist);
		// The rest angles are subtracted so each bone keeps the angle it was drawn at in the pose.
		Shoulder.rotation = Quaternion2DHelper.RotationWithRadians(b0 - delta);
		Elbow.rotation = Quaternion2DHelper.RotationWithRadians(Mathf.Atan2(C.y - E.y, C.x - E.x) - deltaBottom);
	}
}
