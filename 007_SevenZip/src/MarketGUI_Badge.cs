/*
 * Builds and drives a numeric badge shown on a market object. CreateBadge clones the badge model
 * under the given parent, adds a child text object with a FontDrawer, and attaches this component.
 * SetValue then shows the count or hides the badge. While ActiveBadge is false, SetValue only
 * changes the text and leaves visibility alone.
 */
using UnityEngine;

public class MarketGUI_Badge : MonoBehaviour
{
	private FontDrawer fontDrawer = null;
	private bool activeBadge = true;
	
	public static MarketGUI_Badge CreateBadge(ModelSheme mcBadge, Font font, Material fontMaterial, Transform parent, Vector3 position)
	{
		GameObject goBadge = ((ModelSheme)Instantiate(mcBadge)).gameObject;
		goBadge.name = "Badge of " + parent.name;
		Transform btBadge = goBadge.transform;
		btBadge.parent = parent;
		btBadge.localPosition = position;

		GameObject goText = new GameObject("Badge Text");
		Transform btText = goText.transform;
		btText.parent = btBadge;
		btText.localPosition = new Vector3(0, 0.03f, -0.01f);

		MarketGUI_Badge badge = goBadge.AddComponent<MarketGUI_Badge>();
		// SetText ends with SetValue(0), so a new badge starts hidden.
		badge.SetText(goText.AddComponent<FontDrawer>(), font, fontMaterial);

		return badge;
	}

	public bool ActiveBadge
	{
		get
		{
			return this.activeBadge;
		}
		// Setting this to true activates the badge even when its text is empty.
		set
		{
			this.activeBadge = value;
			if(gameObject.active != this.activeBadge)
				gameObject.SetActiveRecursively(this.activeBadge);
		}
	}

	private void SetText(FontDrawer fontDrawer, Font font, Material fontMaterial)
	{
		this.fontDrawer = fontDrawer;
		fontDrawer.Material = fontMaterial;
		fontDrawer.Color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		fontDrawer.Scale = new Vector2(0.00585f, 0.00585f);
		fontDrawer.Font = font;
		fontDrawer.Text = string.Empty;
		SetValue(0);
	}

	public bool Empty
	{
		get
		{
			return fontDrawer.Text == string.Empty;
		}
	}
	
	public void SetValue(int count)
	{
		if(!ActiveBadge)
		{
			fontDrawer.Text = count > 0 ? count.ToString() : string.Empty;
			return;
		}
		
		// When the count drops to zero the object is hidden, but the previous text is left in
		// place, so Empty stays false.
		bool nowActive = count > 0;
		if(gameObject.active != nowActive)
			gameObject.SetActiveRecursively(nowActive);
		
		if(nowActive)
			fontDrawer.Text = count.ToString();
	}
}
