using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Custom page generator.
/// </summary>
public class MarketUI_HelmetPages : MonoBehaviour
{
    // Items quantity on the page.
	private const int itemsOnPageCount = 6;
		
	// Pages' container.
	[SerializeField]
	private MarketUI_PagesCategory pagesCategory;
	// Slots' container.
	[SerializeField]
	private MarketUI_Slots slots;

    // Create items prefabs and item link to it.
	private Transform NewItem(OutfitItem item)
    {
        return   item.BuildIcon().transform;
    }

	// Page creator.
	private void NewPage(List<Transform> items)
	{
        GameObject page = new GameObject("helmet_page_" + (pagesCategory.GetPagesCount() + 1));
		MarketUI_Page pageScript = page.AddComponent<MarketUI_Page>();
    	pageScript.transform.localScale = Vector3.one;
		pageScript.enabled = true;

        for (int i = 0; i < items.Count; i++)
        {
            GameObject slot = new GameObject(items[i].name + "_null");
            // Creating slot.
            slot.transform.position = slots.GetSlotPosition(i);
            // Linking an item with the created slot.
            slot.AddComponent<MarketUI_Item>().SetOutfitItem(items[i].gameObject.GetComponent<OutfitItem>());
            // Item's position on the slot.
           Vector3 itemPos = items[i].GetComponent<OutfitItem>().GetSnapPos(TextAnchor.MiddleCenter);
            // Setting item's parent the recently created slot.
            items[i].parent = slot.transform;
            // Snap to the prefab's position.
            items[i].localPosition = itemPos;

            // Store item's size.
            Vector3 scale = items[i].localScale;
            // Reset the scale not to be inapropriably distorted by the slot's parent scaling.
            slot.transform.parent = page.transform;
            // Restore it.
            items[i].localScale = scale;
            
            // Refresh item's element in array.
            items[i] = slot.transform;
        }
		
		pageScript.SetItems(items.ToArray());
		pageScript.SetSlots(slots);

		pageScript.Hide();

		pagesCategory.AddPage(pageScript);
		
		items.Clear();
	}
	
	/// <summary>
	/// A page is emitted each time six items are collected.
	/// </summary>
	private void AddItemToPage(List<Transform> items, Transform item)
	{
		items.Add(item);
		
		if (items.Count == itemsOnPageCount)
		{
			NewPage(items);
		}
	}
	
	void Awake()
	{
        // Get all enums under the category //Outfit item type//.
		Dictionary<OutfitType, OutfitItem[]> dictionary = OutfitManager.GetAllItemsPrefab();
		List <Transform> itemList = new List<Transform>(itemsOnPageCount);
		
		// The loop covers only the HELMET outfit type. The dictionary must contain that key, or
		// the lookup throws.
		for (OutfitType i = OutfitType.HELMET; i <= OutfitType.HELMET; i++)
		{
			foreach(OutfitItem item in dictionary[i])
			{
				AddItemToPage(itemList, NewItem(item));
			}
		}

        // Add last page if it doesn't contain full itemsOnPageCount quantity.
		if (itemList.Count > 0)
		{
			NewPage(itemList);
		}
	}
}
