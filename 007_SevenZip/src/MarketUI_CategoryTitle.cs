using UnityEngine;

public class MarketUI_CategoryTitle : MonoBehaviour
{
	// Font coof indexes for each category.
	private const float gold_y 		= 3.491832f	;
	private const float helmet_y 	= 3.515916f	;
	private const float powerups_y 	= 3.564083f	;

	// Text for each category tile.
	private const string gold_text 		= "Coins"			;
	private const string helmet_text 	= "Test Helmets"	;
	private const string powerups_text 	= "Power ups"		;

	// Font container.
	[SerializeField]
	private exSpriteFont titleFont;

	// Font setter on filter call using the formula and names above.
	public void SetTitle(MarketUI_Pages.PagesCategoryType categoryType)
	{
		Vector3 fontPosition = titleFont.transform.localPosition;
		// The BACKPACK category has the power-ups title. Any type other than BACKPACK or HELMET
		// falls through to the coins title.
		if (categoryType == MarketUI_Pages.PagesCategoryType.HEART)
		{
			titleFont.text = powerups_text;
			fontPosition.y = powerups_y;
		}
		else
		if (categoryType == MarketUI_Pages.PagesCategoryType.HELMET)
		{
			titleFont.text = helmet_text;
			fontPosition.y = helmet_y;
		}
		else
		{
			titleFont.text = gold_text;
			fontPosition.y = gold_y;
		}
		
		titleFont.transform.localPosition = fontPosition;
	}
}
