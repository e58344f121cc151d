/*
 * Shows the event countdown and tints the font to the alphaFrom sprite's color each frame. Text
 * and color are written only when they differ.
 */
using UnityEngine;

public class SaleTimer : MonoBehaviour
{
	[SerializeField]
	private exSpriteFont timer;
	[SerializeField]
	private exSprite alphaFrom;
	
	public bool fakeIsEvent = true;
	
	void Awake()
	{
		// With no running event, the alphaFrom sprite's object is destroyed at startup.
		if (!EventTimer.IsEvent) 
		{
			Object.Destroy(alphaFrom.gameObject);
			return;
		}
	}
	
	void Update()
	{
		if (!EventTimer.IsEvent) {
			Object.Destroy(alphaFrom.gameObject);
			return;
		}
		string str = EventTimer.FormattedTimer;
		if (timer.text != str)
			timer.text = str;
		Color curColor = alphaFrom.color;
		// Top and bottom font colors are set together, but only the top color is compared.
		Color fontC = timer.topColor;
		if(curColor != fontC)
			timer.topColor = timer.botColor = curColor;
	}
}
