/*
 * Each LateUpdate can ease the object's y from its start toward yCorrect over correctionTime. It
 * destroys the object once it is over 20 units behind the main camera on x or below y -10.
 */
using System;
using UnityEngine;

public class LevelBorder : MonoBehaviour
{
	[SerializeField]
	private float yCorrect = 3.26f;

	[SerializeField]
	private float correctionTime = 1f;

	[SerializeField]
	private bool yCorrection;

	private float startY;

	private float time;

	private Transform self;

	private Transform camT;

	private void Awake()
	{
		this.self = base.transform;
		this.startY = this.self.position.y;
		this.time = 0f;
	}

	private void LateUpdate()
	{
		Vector3 position = this.self.position;
		if (this.yCorrection)
		{
			this.time += Time.deltaTime;
			// After 0.5 s with correctionTime 1 the ratio is 0.5, halfway between start and
			// target.
			position.y = MathUtil.Lerp(this.startY, this.yCorrect, this.time / this.correctionTime);
			this.self.position = position;
		}
		if (Camera.main == null)
		{
			return;
		}
		if (this.camT == null)
		{
			// Cached once, after the main camera exists.
			this.camT = Camera.main.transform;
		}
		if (position.x + 20f < this.camT.position.x || position.y < -10f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
