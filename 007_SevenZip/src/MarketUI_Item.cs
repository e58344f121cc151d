using UnityEngine;

/// <summary>
/// Market item controller.
/// </summary>
public class MarketUI_Item : MonoBehaviour
{
    // Item's variations storage.
    // Store only the one of the following.
    [SerializeField]
    private FM_Item fm_item;
    [SerializeField]
    private OutfitItem of_item;

	// Set the OutfitItem variation.
    public void SetOutfitItem(OutfitItem item)
    {
		of_item = item;
    }

    public void ConnectWithSlot(MarketUI_Slot slot)
    {
        // The scale is reset before the slot takes this item.
        transform.localScale = Vector3.one;
        // FM item.
        if (fm_item != null)
        {
            slot.SetFM_Item(this, fm_item);
        }
        // Outfit item.
        if (of_item != null)
        {
            slot.SetOutfitItem(this, of_item);
        }          
    }

	// Checks if item is yet bought or can be bought right above but only using Gold.
	public bool CanBuy()
	{
		float priceInGold = 0f;
		int Gold = GameInfo.GetTotalCoin();

		if (of_item != null)
		{	
			of_item.GetAchiveTypeData(OutfitItemAchieveType.GOLD, out priceInGold);

			// An outfit that is already bought is given a price above the current gold, so it
			// never counts as buyable.
			if (OutfitManager.IsBought(of_item)) { priceInGold = Gold + 10; }
		}

        if (fm_item != null)
		{
            // Paid FM items never count as buyable here; only gold items within the player's coins
            // do.
            return (fm_item.priceType == FM_Item.PriceType.GAME_GOLD) ?
                    ((fm_item.CanBuy() == true) && (Gold >= fm_item.price)) : false;
        }
		
		if (of_item != null)
		{
			// The price is truncated to int before it is compared with gold.
			return Gold >= (int)priceInGold;
        }
          
		return false;
    }
}
