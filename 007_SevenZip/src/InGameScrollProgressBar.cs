/*
 * Draws a progress bar made of a row of child segments: the passed share uses the PASS_NAME sprite
 * and the rest uses EMPTY_NAME, with a percentage label. SetProgress also shows the bar, and Hide
 * and Show switch every exPlane under it.
 */
using UnityEngine;

public class InGameScrollProgressBar : MonoBehaviour
{
	private const string PASS_NAME = "progress_bar";
	private const string EMPTY_NAME = "progress_bar_gray";
	
	[SerializeField]
	private Transform bars;
	[SerializeField]
	private exSpriteFont text;

	public void SetProgress(float progress)
	{
		Show();
		// Only the upper end is capped; a negative value gives no passed segments and a negative
		// percentage.
		if(progress > 1)
		{
			progress = 1f;
		}
		// For example, 0.47 with 10 segments gives 4.7, which rounds to 5 passed segments.
		int n = Mathf.RoundToInt(progress * bars.GetChildCount());
		for(int i = 0; i < bars.GetChildCount(); i++)
		{
			Transform bar = bars.GetChild(i);
			exSprite sprite = bar.GetComponent<exSprite>();
			// Each segment is placed at 95% of its scaled width from the previous one. For
			// example, width 20 at scale 1 puts segment 3 at x = 57.
			bar.localPosition = new Vector3(sprite.width * sprite.scale.x * i * 0.95f, 0, 0);
			sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName((i < n) 
				? PASS_NAME
				: EMPTY_NAME), false);
		}
		// 0.47 shows as "47%".
		text.text = Mathf.RoundToInt(progress * 100f).ToString() + "%";
	}
	
	public void Hide()
	{
		foreach(exPlane plane in transform.GetComponentsInChildren<exPlane>())
			plane.enabled = false;
	}
	
	public void Show()
	{
		foreach(exPlane plane in transform.GetComponentsInChildren<exPlane>())
			plane.enabled = true;
	}
}
