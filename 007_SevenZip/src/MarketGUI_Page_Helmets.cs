using UnityEngine;

/// <summary>
/// Shop page of the helmets, one cell for each helmet prefab.
/// </summary>
public class MarketGUI_Page_Helmets : MarketGUI_Page
{
	/// <summary>
	/// The helmet to select at the page's next showing.
	/// </summary>
	private static string namedToShow = null;

	protected override void CreateCells ()
	{
		OutfitItem[] helmets = OutfitManager.GetAllItemsPrefab ()[OutfitType.HELMET];
		int x = 0;
		int y = 0;

		for (int i = 0; i < helmets.Length; i ++)
		{
			MarketGUI_Cell_Helmet cell = new MarketGUI_Cell_Helmet (x, y, helmets[i]);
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

	/// <summary>
	/// Selects the helmet with that name, scrolled into view, when the page shows.
	/// </summary>
	public static void ShowNamed (string outfitName)
	{
		namedToShow = outfitName;
	}

	public override void Show (bool show)
	{
		base.Show (show);

		if (show && namedToShow != null)
		{
			string name = namedToShow;
			namedToShow = null;
			int index = 0;
			foreach (MarketCell cell in VisibleCells)
			{
				if (((MarketGUI_Cell_Helmet)cell).Item.outfitName == name)
				{
					MarketGUI_Scroll.Instance.CellTap (index, false);
					MarketGUI_Scroll.Instance.ManualSelect (index);
					break;
				}
				index ++;
			}
		}
	}

	public override bool CheckToBoughtAnythingAtPage ()
	{
		foreach (MarketGUI_Cell_Helmet cell in cells)
		{
			if (!cell.HiddenCell && OutfitManager.IsBought (cell.Item))
			{
				return true;
			}
		}
		return false;
	}
}
