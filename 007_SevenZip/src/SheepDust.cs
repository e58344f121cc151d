/*
 * Short-lived dust puff that drives its sprite's scale and alpha from two curves over
 * animationTime seconds and then destroys itself.
 */
using UnityEngine;

public class SheepDust : MonoBehaviour
{
	[SerializeField]
	private AnimationCurve curveScale;

	[SerializeField]
	private AnimationCurve curveAlpha;

	[SerializeField]
	private float animationTime = 1f;

	[SerializeField]
	private float scale = 1f;

	private float time;

	private exSprite sprite;

	private void Awake()
	{
		sprite = GetComponent<exSprite>();
	}

	private void LateUpdate()
	{
		if (sprite != null)
		{
			// Normalised time: at 0.5 s of a 1 s animation both curves are sampled at 0.5, and the
			// scale curve is multiplied by scale.
			float num = time / animationTime;
			float num2 = curveScale.Evaluate(num) * scale;
			sprite.scale = new Vector2(num2, num2);
			sprite.color = new Color(1f, 1f, 1f, curveAlpha.Evaluate(num));
		}
		if (time >= animationTime)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		// Time advances after sampling, so the first frame uses the curves' start values.
		time += Time.deltaTime;
	}
}
