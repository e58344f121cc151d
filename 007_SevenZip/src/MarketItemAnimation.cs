/*
 * Swings a weight like a pendulum under gravity and turns each listed transform to point at it.
 * Init records the rest distance and enables the component, which Awake disables. LateUpdate then
 * steps the weight and aims the transforms.
 */
using UnityEngine;

public class MarketItemAnimation : MonoBehaviour {
	[SerializeField]
	public Transform[]							transforms;
	[SerializeField]
	public Transform							weight;
	private static Quaternion					convertTo2d = Quaternion.Euler(270, 0,0);

	private Transform t;
	private Vector3 old;
	private float dist;

	void Awake()
	{
		enabled = false;
	}
	
	public void Init()
	{
		if(transforms != null)
		{
			t = this.transform;
			dist = MathUtil.Distance(t.position, weight.position);
			old = weight.position;

			enabled = true;
		}
	}
	
	private void UpdatePhysics()
	{
		float deltaTime = Time.deltaTime;
		Vector3 startPosition = weight.position;
		Vector3 temp = startPosition;
		
		// Adding the previous frame's displacement carries momentum; the weight is then kept no
		// higher than the pivot and pushed back to the recorded distance.
		startPosition.x += (startPosition.x - old.x);
		startPosition.y += (startPosition.y - old.y);
		startPosition.z += (startPosition.z - old.z);
		startPosition.y -= 9.8f * deltaTime;
		Vector3 selfPosition = t.position;
		
		startPosition.y = MathUtil.Min(startPosition.y, selfPosition.y);
		
		startPosition.x -= selfPosition.x;
		startPosition.y -= selfPosition.y;
		startPosition.z -= selfPosition.z;
		startPosition = MathUtil.NormalizedSafe(startPosition);

		
		startPosition.x = selfPosition.x + startPosition.x * dist;
		startPosition.y = selfPosition.y + startPosition.y * dist;
		startPosition.z = selfPosition.z + startPosition.z * dist;
		


		// Storing old a deltaTime fraction of the way toward the new position scales the next
		// frame's displacement by 1 - deltaTime, which damps the swing to about 0.983 per frame at
		// 60 fps.
		old.x = temp.x + (startPosition.x - temp.x) * deltaTime;
		old.y = temp.y + (startPosition.y - temp.y) * deltaTime;
		old.z = temp.z + (startPosition.z - temp.z) * deltaTime;

		weight.position = startPosition;
	}
	
	void LateUpdate () 
	{
		if(Time.timeScale == 0)
		   return;
		
		UpdatePhysics();
		
		foreach(Transform tr in transforms)
		{
            Vector2 p = tr.position;
            Vector2 dest = weight.position;

			tr.localRotation = Quaternion2DHelper.RotationWithRadians(Mathf.Atan2(dest.y - p.y, dest.x - p.x) + Mathf.PI * 0.5f);
		}
	}
}
