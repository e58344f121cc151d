/*
 * Draws an immediate-mode outfit store each time Draw is called, using positions and sizes given
 * as 0–1 fractions of the screen, which CalculateRectangle converts to pixels. While hidden, only
 * an open button is drawn. Opening the store pauses the game through Time.timeScale, and closing
 * it restores the saved scale. When open, Draw shows a category column and a four-column grid of
 * that category's items. Clicking an item buys it with gold if needed and then equips it. The
 * selected category and one shared GUIStyle persist between calls, so every label sets the style
 * fields it needs before drawing.
 */
using UnityEngine;
using System.Collections.Generic;

public class SollenexLogo : MonoBehaviour
{
}

internal static class OutfitGUI
{
	enum OutfitGUIState
	{
		Hidden,
		Opened,
	}
	
	private static Vector3 mainWindowPos;
	private static OutfitGUIState currentState;
	
	private static Vector2 canvasSize;
	private static Vector2 canvasPos;
	
	private static Rect rctMainWindow;
	
	private static Vector2 border = new Vector2(0.05f, 0.1f);
	
	private static Dictionary<OutfitType, OutfitItem[]> allItemDic;
	private static OutfitType currentCategory;
	
	private static GUIStyle textStyle = new GUIStyle();
	private static RectOffset textBorder = new RectOffset();
	
	/// <summary>
	/// Holds the time scale from before the store opened, so that the close button can restore it.
	/// </summary>
	private static float timeScaleBufer;
	
	// Main method.
	public static void Draw ()
	{
		UpdateCanvas ();
		
		// Traced layout: the inner size (0.95, 0.9) drops to (0.95, 0.8) after the bottom button
		// strip is reserved, and the offset is (0.025, 0.05).
		Vector2 canvasInnerSize = new Vector2(1 - border.x, 1 - border.y);
		float buttonHeightProp = 0.1f;
		canvasInnerSize.y -= buttonHeightProp;
		
		Vector2 canvasOffset = border * 0.5f;
		Vector2 currentPosition = canvasOffset;
		
		Vector2 buttonSize = new Vector2(buttonHeightProp + 0.1f, buttonHeightProp * 0.75f);
		// With those values, the button is 0.2 by 0.075 at (0.775, 0.925), so its bottom edge
		// meets the bottom of the screen.
		Vector2 buttonPos = new Vector2(canvasInnerSize.x - buttonSize.x, 1 - buttonHeightProp * 1.25f) + currentPosition;
		
		switch(currentState) {
		case OutfitGUIState.Hidden:
			if (DrawButton(buttonPos, buttonSize, "open outfit store")) {
				currentState = OutfitGUIState.Opened;
				
				timeScaleBufer = Time.timeScale;
				// A zero saved scale becomes 1, so closing the store never leaves the game frozen.
				if (timeScaleBufer == 0) {
					timeScaleBufer = 1;	
				}
				Time.timeScale = 0;
			}
			return;
		case OutfitGUIState.Opened:
			if (DrawButton(buttonPos, buttonSize, "close")) {
				currentState = OutfitGUIState.Hidden;
				
				Time.timeScale = timeScaleBufer;
			}
			// This is break rather than return, so the store is still drawn on the frame in which
			// close was clicked.
			break;
		}
	
		DrawRectangle(currentPosition, canvasInnerSize, "outfit");
		
		Vector2 categoryPosition = currentPosition + canvasOffset;
		Vector2 categorySize = new Vector2(canvasInnerSize.x * 0.25f, canvasInnerSize.y) - canvasOffset * 2;
		
		DrawRectangle(categoryPosition, categorySize, "category");
		
		OutfitType[] outfitTypes = OutfitManager.GetOutfitTypeArray();
		float outfitTypesArrayLength = outfitTypes.Length;
		
		Vector2 curCategoryPos = categoryPosition + canvasOffset;
		Vector2 curCategorySize = categorySize - border;
		// The category column is 0.1875 by 0.7 at (0.05, 0.1). Its buttons share a height of 0.6,
		// for example 0.15 each with four types.
		curCategorySize.y /= outfitTypesArrayLength;
		
		for (int i=0, len=outfitTypes.Length;i<len; i+=1) {
			OutfitType curCategory = outfitTypes[i];		
		
			if (curCategory == currentCategory) {
				GUI.color = Color.white;
				GUI.backgroundColor = Color.green;	
			} else {
				Color curColor = Color.white;
				curColor.a = 0.75f;
				GUI.backgroundColor = curColor;
				GUI.color = curColor;
			}
			
			if (DrawButton(curCategoryPos, curCategorySize, curCategory.ToString ())) {
				currentCategory = curCategory;
			}

			curCategoryPos.y += curCategorySize.y;
		}
		
		// GUI colors are global, so they are reset here to keep the boxes and labels below from
		// being tinted.
		GUI.backgroundColor = Color.white;
		GUI.color = Color.white;
		
		Dictionary<OutfitType, OutfitItem[]> all = OutfitManager.GetAllItemsPrefab();
		// The dictionary must hold an entry for currentCategory, whose starting value is the
		// enum's default.
		OutfitItem[] allCategories = all[currentCategory];
 		
		Vector2 itemsPosition = categoryPosition + canvasOffset;
		itemsPosition.y = categoryPosition.y;
		itemsPosition.x += categorySize.x;
		
		Vector2 itemsSize = new Vector2(canvasInnerSize.x - categorySize.x, canvasInnerSize.y) - canvasOffset * 3;
		itemsSize.y += canvasOffset.y;
		
		DrawRectangle(itemsPosition, itemsSize, "items");
		
		Vector2 curItemSize = new Vector2(0.15f, 0.2f);
		
		float canvasSpace = itemsSize.x - border.x;
		
		float itemCount = 4;
		
		float curItemsSpace = curItemSize.x * itemCount;
		// The items box is 0.6875 wide. After border.x, 0.6375 remains; four items take 0.6, which
		// leaves a gap of 0.009375 after each.
		float innerSpace = (canvasSpace - curItemsSpace) / itemCount;
		
		Vector2 curItemPos = itemsPosition + canvasOffset;
		for (int i=0, len=allCategories.Length;i<len; i++) {
			// Every fourth item starts a new row, moving down one item height plus the same gap
			// that is used horizontally.
			if (i % itemCount == 0 && i != 0) {
				curItemPos.y += curItemSize.y + innerSpace;
				curItemPos.x = itemsPosition.x + canvasOffset.x;
			}
		
			OutfitItem curItem = allCategories[i];
			
			// The item button has no text, and the labels drawn afterwards sit on top of it.
			if (DrawButton(curItemPos, curItemSize, null)) {
				if (!OutfitManager.IsBought(curItem)) {
					OutfitManager.EarnOutfit(curItem, OutfitItemAchieveType.GOLD);
					OutfitManager.SetOutfit(curItem);
				} else {
					OutfitManager.SetOutfit(curItem);
				}
			}
			
			// Name label style: bold, white, centered. The following labels each overwrite these
			// fields.
			textStyle.fontStyle = FontStyle.Bold;
			textStyle.normal.textColor = Color.white;
			textStyle.fontSize = 18;
			textStyle.alignment = TextAnchor.UpperCenter;
			
			Vector2 curNamePosition = curItemPos;
			Vector2 curNameSize = curItemSize;
			
			curNamePosition.y += 0.04f;
			curNameSize.y -= 0.04f * 1;
			
			DrawLabel(curNamePosition, curNameSize, curItem.outfitName, textStyle);

			float valueXOffset = 0.005f;
			
			Vector2 priceTitlePosition = curNamePosition;
			priceTitlePosition.y += 0.085f;
			priceTitlePosition.x += valueXOffset;
			
			Vector2 priceTitleSize = curNameSize;
			priceTitleSize.x -= valueXOffset * 2;
			
			textStyle.fontStyle = FontStyle.Normal;
			textStyle.normal.textColor = Color.gray;
			textStyle.fontSize = 12;
			textStyle.alignment = TextAnchor.UpperLeft;

			DrawLabel(priceTitlePosition, priceTitleSize, "Price:", textStyle);
			Vector2 outfitDescPosiotion = curNamePosition;
			outfitDescPosiotion.y += 0.05f;
			textStyle.alignment = TextAnchor.UpperCenter;
			DrawLabel(outfitDescPosiotion, curNameSize, curItem.outfitDesc, textStyle);

			textStyle.alignment = TextAnchor.UpperRight;
			
			string currency = "NONE";
			Color currencyColor = Color.white;
			float value = 0;
			
			// Only the first acquisition type decides the price shown. Any type other than GOLD or
			// MONEY displays "0NONE".
			switch(curItem.outfitAchiveType[0]) {
			case OutfitItemAchieveType.GOLD:
				currency = "g";
				currencyColor = Color.yellow;
				curItem.GetAchiveTypeData (OutfitItemAchieveType.GOLD, out value);
				break;
			case OutfitItemAchieveType.MONEY:
				currency = "$";
				currencyColor = Color.green;
				curItem.GetAchiveTypeData (OutfitItemAchieveType.MONEY, out value);
				break;
			}
			
			textStyle.normal.textColor = currencyColor;
			
			// This label shares its rectangle with "Price:" but is right-aligned, so the amount
			// appears at the opposite edge.
			DrawLabel(priceTitlePosition, priceTitleSize, value + currency, textStyle);

			// This value is used as a size, not a position, and its LowerCenter alignment puts the
			// status text near the bottom of the item.
			Vector2 buttonDescPosition = curNameSize;
			buttonDescPosition.y -= valueXOffset * 2;
			
			textStyle.fontSize = 17;
			textStyle.alignment = TextAnchor.LowerCenter;
			textStyle.fontStyle = FontStyle.Bold;
			
			string buttonText = null;
			Color buttonColor = Color.white;
			
			if (OutfitManager.IsBought(curItem)) {
				if (OutfitManager.IsEquped(curItem)) {
					buttonText = "Equipped";
					buttonColor = Color.green;
				} else {
					buttonText = "Equip";
					buttonColor = Color.magenta;
				}
			} else {
				buttonText = "BUY";
				buttonColor = Color.yellow;
			}
			
			textStyle.normal.textColor = buttonColor;
			DrawLabel(curNamePosition, buttonDescPosition, buttonText, textStyle);

			curItemPos.x += curItemSize.x + innerSpace;
		}
	}
	
	private static bool DrawButton (Vector2 pos, Vector2 size, string name)
	{
		Rect curItemRect = CalculateRectangle(pos, size);
		return GUI.Button(curItemRect, name);
	}
	
	private static void DrawRectangle (Vector2 pos, Vector2 size, string name)
	{
		Rect outfitRect = CalculateRectangle(pos, size);
		GUI.Box(outfitRect, name);
	}
	
	private static void DrawLabel (Vector2 pos, Vector2 size, string name, GUIStyle style)
	{
		GUI.Label(CalculateRectangle(pos, size), name, style);	
	}
	
	// pos and size is object prop 0 ~ 1 based.
	private static Rect CalculateRectangle (Vector2 pos, Vector2 size)
	{
		// For example, on a 1920x1080 screen, pos (0.775, 0.925) with size (0.2, 0.075) gives the
		// pixel rectangle (1488, 999, 384, 81).
		return new Rect(pos.x * canvasSize.x, canvasSize.y * pos.y, canvasSize.x * size.x, canvasSize.y * size.y);
	}
	
	private static void UpdateCanvas ()
	{
		canvasSize = new Vector2(Screen.width, Screen.height);
		canvasPos = new Vector2(0, 0);
	}
}
