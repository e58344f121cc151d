/*
 * Rolls the wheel by rotating it in proportion to horizontal travel, and lays lava splashes along
 * the ground while it rides low. It can report to Hades once a requested number of turns has
 * rolled. ExecuteInEditMode makes it run in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WheelRotation : MonoBehaviour {
	const float lava_width = 3.35f;
	const float lava_half_width = 3.35f * 0.5f;
	
	[SerializeField]
	float	radius;

	Transform	self;
	float p = 0f;

	Vector3 oldPos;
	
	bool recRotation = false;
	float recordTo;
	
	public void Initialize (float radius) {
		this.radius = radius;
		// p is the circumference, 2 * pi * radius.
		p = Mathf.PI * (radius + radius);
	}
	
	void Awake () {
		oldPos = (self = transform).position;
		p = Mathf.PI * (radius + radius);
	}
	
	float lava_from;
	public bool needCreateLavaEffect = false;
	
	
	void LateUpdate () {
		Vector3 pos = self.position;
		// One circumference of travel is one full turn: with radius 1, moving 3.14 right rotates
		// about -180 degrees.
		self.Rotate(0f, 0f, (pos.x - oldPos.x) / p * -360f);
		
		UpdateLavaEffect(pos);
		
		oldPos = pos;
		
		if (recRotation)
		{
			if (pos.x >= recordTo)
			{
				recRotation = false;
				Hades.Instance.SheepRotationComplete();
			}
		}
	}
	
	
	public void StartRecordRotation(float iterations)
	{
		recRotation = true;
		// The target x lies iterations circumferences ahead, so only rightward travel reaches it.
		recordTo = self.position.x + iterations * p;
	}
	
	public void AbortRecordRotation()
	{
		recRotation = false;
	}
	
	void UpdateLavaEffect(Vector3 pos)
	{
		// The wheel counts as low within 0.5 of its radius height. The first low frame after being
		// higher spawns a splash and starts the trail here.
		if (pos.y <= radius + 0.5f)
		{
			if (oldPos.y <= radius + 0.5f)
			{
				if (needCreateLavaEffect)
				{
					CreateLavaEffect(pos);
				}
				
				return;
			}
			else
			{
				lava_from = pos.x;
				
				pos = pos - new Vector3(lava_half_width, 0.0f, 0.0f);
				pos.y = Ground.GetInstance().GetYPosGround();
				pos.z = 0;
				PlayObjectStorage.GetInstance().CreatePlayObjectByName("_effects/LavaSplash", pos, Quaternion.identity);
			}
		}
	}
	
	void CreateLavaEffect(Vector3 pos)
	{
		float lavaDelta = pos.x - lava_from;
		if (lavaDelta >= lava_half_width)
		{
			// One piece is placed per half width travelled: 4 units at 1.675 gives 2 pieces and
			// moves lava_from by 3.35. Over 10 pending, only the last 10 are placed.
			int LAVAcount = Mathf.FloorToInt(lavaDelta / lava_half_width);
			if (LAVAcount <= 10)
			{
				pos.x = lava_from + lava_half_width;
				pos.y = Ground.GetInstance().GetYPosGround();
				pos.z = 0;
				for (var i = 0; i < LAVAcount; i++)
				{
					lava_from += lava_half_width;
					PlayObjectStorage.GetInstance().CreatePlayObjectByName("_effects/LavaSplashLastFrame", pos - new Vector3(lava_half_width, 0.0f, 0.0f), Quaternion.identity);
					pos.x = lava_from;
				}
			}
			else
			{
				pos.x = pos.x - 10 * lava_half_width;
				pos.y = Ground.GetInstance().GetYPosGround();
				pos.z = 0;
				for (int i = 0; i < 10; i++)
				{
					PlayObjectStorage.GetInstance().CreatePlayObjectByName("_effects/LavaSplashLastFrame", pos - new Vector3(lava_half_width, 0.0f, 0.0f), Quaternion.identity);
					pos.x = pos.x + lava_half_width;
				}
				
				lava_from = pos.x;
			}
		}
	}
}
