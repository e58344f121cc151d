using UnityEngine;

/// <summary>
/// Shop cell for one gold pack. A pack with a store ID is bought with real money through the
/// billing; a pack without one is the free gold, taken once for each of FreeClicks the survival
/// progress allows.
/// </summary>
public class MarketGUI_Cell_Gold : MarketCell
{
	private const string FREE_CLICKS_KEY = "MarketGUI_Cell_Gold_FreeClicks";

	private FM2_Icon icon;

	/// <summary>
	/// Free packs taken so far, saved.
	/// </summary>
	public static int FreeClicks
	{
		get
		{
			return PlayerPrefsWrapper.GetInt(FREE_CLICKS_KEY, 0);
		}
		set
		{
			PlayerPrefsWrapper.SetInt(FREE_CLICKS_KEY, value);
		}
	}

	public MarketGUI_Cell_Gold (int coloumn, int row, FM2_Icon icon)
	: base (coloumn, row)
	{
		this.icon = icon;
		icon.name += " (icon)";

		Bounds iconBounds = icon.GetComponent<MeshFilter>().sharedMesh.bounds;

		// The same place as the upgrade cells' icons: the mesh bottom near 1.55 above the cell
		// origin.
		AddItem (icon.gameObject,
			new Vector3 (0f, 1.55f + (iconBounds.size.y * 0.5f - iconBounds.center.y), 0f));

		SetState (false);
		SetItemActionState (MarketCellItemActionStates.Hidden);
	}

	private bool IsFree
	{
		get
		{
			AppStoreItem product = icon.PowerUp.AppStore;
			return product == null || string.IsNullOrEmpty (product.ID);
		}
	}

	private bool HasFreeClick
	{
		get
		{
			return FreeClicks < LevelLoader.Instance.GetLevelProgress (Constants.LevelPack.SURVIVAL, 0);
		}
	}

	/// <summary>
	/// A store pack only goes to the billing here: its coins come if the billing answers paid.
	/// </summary>
	public override bool Earn ()
	{
		if (IsFree)
		{
			if (!HasFreeClick)
				return false;

			FreeClicks++;
			icon.PowerUp.PurchaseComplete (null, null);
			MarketGUI_Sounds.Instance.BuyButtonPressed (MarketGUI_Sounds.BuyButtonAction.Buy);
			SetItemInfo ();
			return true;
		}

		icon.PowerUp.TryPurchase ();
		return false;
	}

	public override void UpdatePrice ()
	{
		SetPrice (IsFree ? string.Empty : icon.PowerUp.AppStore.formattedPrice);
	}

	public override void SetState (bool show)
	{
		SetItemState (MarketCellItemStates.NotBought);
		if (show)
		{
			SetItemAction (IsFree ? MarketCellItemActions.Get : MarketCellItemActions.Buy);
		}
		UpdatePrice ();
		SetItemActionState (show ? MarketCellItemActionStates.Show : MarketCellItemActionStates.Hide);

		if (show)
			guiShine.Activate ();
		else
			guiShine.Deactivate ();
	}

	public override void SetJustState ()
	{
		SetItemState (MarketCellItemStates.JustBought);
	}

	public override void SetItemInfo ()
	{
		FM2_GoldPackUpgrade pack = icon.PowerUp.GetCurrentUpgrade<FM2_GoldPackUpgrade> ();
		MarketVisualModel.Instance.ItemInfo.SetInfoLines (icon.PowerUp.DisplayName, pack.DescriptionLines, true);
		MarketVisualModel.Instance.GoldPackInfo.SetInfo (pack.Coins, pack.Persent);
	}

	public override bool CanBuy
	{
		get
		{
			return IsFree && HasFreeClick;
		}
	}
}
