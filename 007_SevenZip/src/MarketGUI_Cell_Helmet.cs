using UnityEngine;

/// <summary>
/// Shop cell for one helmet: bought for gold, then worn. A locked helmet, or one that can't be
/// bought for gold, stays out of the list until the player owns it.
/// </summary>
public class MarketGUI_Cell_Helmet : MarketCell
{
	private OutfitItem item;

	/// <summary>
	/// The helmet that gives the market's discount while it is worn.
	/// </summary>
	public static OutfitItem PirateHelmet { get; private set; }

	public MarketGUI_Cell_Helmet (int coloumn, int row, OutfitItem item)
	: base (coloumn, row)
	{
		this.item = item;
		if (item.GetComponent<HelmetPirate> () != null)
		{
			PirateHelmet = item;
		}

		GameObject icon = item.BuildUIIcon ();
		icon.name += " (icon)";
		// The helmet stands on the same line as the other pages' icons, in front of the board.
		AddItem (icon, new Vector3 (0f, 1.55f, -0.5f) + icon.GetComponent<OutfitItem> ().GetSnapPos (TextAnchor.LowerCenter));

		SetState (false);
		SetItemActionState (MarketCellItemActionStates.Hidden);
	}

	public OutfitItem Item
	{
		get
		{
			return item;
		}
	}

	/// <summary>
	/// -1 when the helmet can't be bought for gold; a locked one has a negative price too.
	/// </summary>
	private int Price
	{
		get
		{
			float price;
			if (!item.GetAchiveTypeData (OutfitItemAchieveType.GOLD, out price))
				return -1;
			return (int)price;
		}
	}

	public override bool HiddenCell
	{
		get
		{
			return !OutfitManager.IsBought (item) && Price < 0;
		}
	}

	/// <summary>
	/// Buys the helmet, or wears it once bought. Short of coins, the dialog offering coins opens.
	/// </summary>
	public override bool Earn ()
	{
		if (!OutfitManager.IsBought (item))
		{
			int price = Price;
			if (price < 0)
				return false;

			if (OutfitManager.EarnOutfit (item, OutfitItemAchieveType.GOLD))
			{
				MarketPlace.Instance.SetCoin (-price, true);
				MarketGUI_Sounds.Instance.BuyButtonPressed (MarketGUI_Sounds.BuyButtonAction.Buy);
				Elsarex.Statistics.Statistics.LogEvent ("purchase_for_coins", price, item.outfitName);
				return true;
			}

			MarketDialog.Instance.Show (price - GameInfo.TotalCoin);
			return false;
		}

		if (!OutfitManager.IsEquped (item))
		{
			OutfitManager.SetOutfit (item);
			MarketGUI_Sounds.Instance.BuyButtonPressed (MarketGUI_Sounds.BuyButtonAction.Equip);
			return true;
		}

		return false;
	}

	public override void SetState (bool show)
	{
		bool bought = OutfitManager.IsBought (item);
		bool equipped = bought && OutfitManager.IsEquped (item);

		if (!bought)
		{
			SetItemState (MarketCellItemStates.NotBought);
			if (show)
				SetItemAction (MarketCellItemActions.Buy);
			SetPrice (Price.ToString ());
		}
		else if (!equipped)
		{
			SetItemState (MarketCellItemStates.Bought);
			if (show)
				SetItemAction (MarketCellItemActions.Equip);
			SetPrice (string.Empty);
		}
		else
		{
			SetItemState (MarketCellItemStates.Equped);
			SetItemAction (MarketCellItemActions.Hidden);
			SetPrice (string.Empty);
		}

		SetItemActionState (show && !equipped ? MarketCellItemActionStates.Show : MarketCellItemActionStates.Hide);

		if (show)
			guiShine.Activate ();
		else
			guiShine.Deactivate ();
	}

	public override void SetJustState ()
	{
		if (OutfitManager.IsEquped (item))
			SetItemState (MarketCellItemStates.JustEqupied);
		else if (OutfitManager.IsBought (item))
			SetItemState (MarketCellItemStates.JustBought);
	}

	public override void SetItemInfo ()
	{
		string[] lines = item.outfitDescList.Length > 0 ? item.outfitDescList : new string[] { item.outfitDesc };
		MarketVisualModel.Instance.ItemInfo.SetInfoLines (item.outfitName, lines, false);
		MarketVisualModel.Instance.ItemInfo.SetHelmetToManikin (item);
	}

	public override bool CanBuy
	{
		get
		{
			int price = Price;
			return !OutfitManager.IsBought (item) && price >= 0 && GameInfo.TotalCoin >= price;
		}
	}
}
