/*
 * Shows a mission scroll title, built on Tittle, with either a coin amount or a power-up picture.
 * Show(type, text) first plays the title's show animation and enables every child plane, then
 * fills in the coin text or picks the power-up sprite by name. Hide reverses this after the base
 * hide.
 */
using UnityEngine;

public class InGameScrollTittle : Tittle
{
	private const string HEARTH_NAME = "missions_tab_picture_03";
	private const string COW1_NAME = "missions_tab_picture_2_03";
	private const string COW2_NAME = "missions_tab_picture_2_05";
	private const string COW3_NAME = "missions_tab_picture_2_07";
	[SerializeField]
	private exSprite coinIcon;
	[SerializeField]
	private exSprite powerUpIcon;
	
	/// <summary>
	/// text is used only for Coins; other types ignore it.
	/// </summary>
	public void Show(ScrollTittleType type,  string text = "")
	{
		Show();
		switch(type)
		{
		case ScrollTittleType.Coins:
			ShowCoin(text);
			break;
		case ScrollTittleType.Hearth:
		case ScrollTittleType.Cow1:
		case ScrollTittleType.Cow2:
		case ScrollTittleType.Cow3:
			ShowPowerup(type);
			break;
		}
	}
	
	public override void Hide ()
	{
		base.Hide ();
		foreach(exPlane plane in GetComponentsInChildren<exPlane>())
			plane.enabled = false;
	}
	
	/// <summary>
	/// The mesh is rebuilt after the text changes so the new amount shows at once.
	/// </summary>
	private void ShowCoin(string coins)
	{
		coinIcon.enabled = true;
		textSprite.text = coins;
		textSprite.ForceUpdateMesh(textMesh);
	}
	
	private void ShowPowerup(ScrollTittleType type)
	{
		coinIcon.enabled = false;
		powerUpIcon.enabled = true;
		string name = string.Empty;
		switch(type)
		{
		case ScrollTittleType.Hearth:
			name = HEARTH_NAME;
			break;
		case ScrollTittleType.Cow1:
			name = COW1_NAME;
			break;
		case ScrollTittleType.Cow2:
			name = COW2_NAME;
			break;
		case ScrollTittleType.Cow3:
			name = COW3_NAME;
			break;
		// Any type without a picture turns the icon off and keeps the old sprite.
		default:
			powerUpIcon.enabled = false;
			return;
		}
		powerUpIcon.SetSprite(powerUpIcon.atlas, powerUpIcon.atlas.GetIndexByName(name), false);
		powerUpIcon.ForceUpdateMesh(powerUpIcon.GetComponent<MeshFilter>().sharedMesh);
	}
	
	/// <summary>
	/// Sets the inherited showed flag, plays the show interpolation and enables every plane under
	/// the title.
	/// </summary>
	private void Show()
	{
		showed = true;
		showInter.SetState(InterpolationState.ShowUp);
		showInter.Play();
		foreach(exPlane plane in GetComponentsInChildren<exPlane>())
			plane.enabled = true;
	}
}
