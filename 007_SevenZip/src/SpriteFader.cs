/*
 * Sprite component that randomises its start size, end size and lifetime in Start, and destroys
 * its object when the lifetime runs out.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(exSprite))]
public class SpriteFader : MonoBehaviour
{
	[SerializeField]
	private Vector2 lifeTime;

	private float life;

	[SerializeField]
	private AnimationCurve fade;

	[SerializeField]
	private Vector4 scale;

	[SerializeField]
	private AnimationCurve size;

	[SerializeField]
	private Color clr;

	private exSprite sp;

	private float elapsedTime;

	private void Start()
	{
		sp = GetComponent<exSprite>();
		elapsedTime = 0f;
		Vector2 sca = sp.scale;
		// x and y hold the start size, z and w the end size; both pairs are multiplied by the
		// sprite's current scale per axis.
		for (int i = 0; i < 2; i++)
		{
			scale[i] *= sca[i];
			scale[i + 2] *= sca[i];
		}
		for (int j = 0; j < 4; j++)
		{
			// Each of the four components then gets its own random factor between 1 and 3.
			scale[j] *= MathUtil.Lerp(1f, 3f, UnityEngine.Random.value);
		}
		// Only lifeTime.x is used, scaled by a random factor between 0.5 and 2. lifeTime.x = 1
		// with a random value of 0.5 gives 1.25.
		life = lifeTime.x * MathUtil.Lerp(0.5f, 2f, UnityEngine.Random.value);
	}

	private void Update()
	{
		elapsedTime += Time.deltaTime / life;
		if (elapsedTime > life)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void UpdateColor()
	{
		// Alpha comes from the fade curve and RGB from clr.
		float a = fade.Evaluate(elapsedTime);
		sp.color = new Color(clr.r, clr.g, clr.b, a);
	}

	private void UpdateSize()
	{
		float t = size.Evaluate(elapsedTime);
		// The size curve's value picks a point between the start size (x, y) and the end size (z,
		// w).
		sp.scale = MathUtil.Lerp(new Vector2(scale.x, scale.y), new Vector2(scale.z, scale.w), t);
	}
}
