/*
 * Fills the gold tab with one cell per icon that the gold icon controller can make, wrapping grid
 * positions at the number of configured columns.
 */
using UnityEngine;

public class MarketGUI_Page_Gold : MarketGUI_Page
{
	protected override void CreateCells ()
	{
		FM2_IconsController IconsControllerGold = MarketVisualModel.Instance.IconsGold;
		float z = 0.15f;
		int x = 0;
		int y = 0;

		for (int i = 0, count = IconsControllerGold.Count; i < count; i ++)
		{
			FM2_Icon icon;
			icon = IconsControllerGold.MakeIcon (i);
			if (icon == null)
			{
				// A skipped icon does not use up a grid slot.
				continue;
			}
			MarketGUI_Cell_Gold cell = new MarketGUI_Cell_Gold (x, y, icon);
			// Moves the icon 0.5 toward the camera along local z.
			icon.transform.Translate (0f, 0f, -0.35f - z);
			cells.Add (cell);
			items.Add (cell.Container);
			itemsT.Add (cell.Container.transform);

			x ++;
			if (x >= MarketVisualModel.Instance.Coloumns.Length)
			{
				x = 0;
				y ++;
			}
		}
	}

	public override void ForceUpdateStates ()
	{
	}

	public override bool CheckToBoughtAnythingAtPage ()
	{
		// Reports something available while free clicks are below the first survival level's
		// progress value.
		return MarketGUI_Cell_Gold.FreeClicks < LevelLoader.Instance.GetLevelProgress (Constants.LevelPack.SURVIVAL, 0);
	}
}
