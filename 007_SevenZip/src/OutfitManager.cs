using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The outfits: the prefabs under "_outfit/&lt;type&gt;" in Resources, the ones the player owns (the
/// inventory) and the one worn in each type's slot. The inventory and the slots are saved in the
/// prefs under "_outfit/..." keys, by outfit path; the default helmet is owned from the start.
/// </summary>
public static class OutfitManager
{
	private const string ROOT = "_outfit/";
	private const string DEFAULT_HELMET = "_outfit/HELMET/!default";
	private const string INVENTORY_COUNT = "_outfit/inventory/count";
	private const string INVENTORY_ITEM = "_outfit/inventory/";
	private const string SLOT = "_outfit/slot/";
	private const char SEPARATOR = '#';

	private static Dictionary<OutfitType, OutfitItem[]> allItems = null;

	public static OutfitType[] GetOutfitTypeArray()
	{
		return (OutfitType[])Enum.GetValues(typeof(OutfitType));
	}

	/// <summary>
	/// Every outfit prefab by type, each with its path from its folder and name. Kept once found;
	/// looked for again while there is none or one of them is gone.
	/// </summary>
	public static Dictionary<OutfitType, OutfitItem[]> GetAllItemsPrefab()
	{
		if (NeedLoad())
		{
			allItems = new Dictionary<OutfitType, OutfitItem[]>();
			foreach (OutfitType type in GetOutfitTypeArray())
			{
				string folder = ROOT + type.ToString();
				UnityEngine.Object[] loaded = Resources.LoadAll(folder, typeof(OutfitItem));
				List<OutfitItem> items = new List<OutfitItem>();
				foreach (UnityEngine.Object o in loaded)
				{
					OutfitItem item = (OutfitItem)o;
					if (string.IsNullOrEmpty(item.outfitPath))
						item.outfitPath = folder + "/" + item.name;
					items.Add(item);
				}
				allItems[type] = items.ToArray();
			}
		}
		return allItems;
	}

	private static bool NeedLoad()
	{
		if (allItems == null)
			return true;
		int count = 0;
		foreach (OutfitItem[] items in allItems.Values)
		{
			foreach (OutfitItem item in items)
			{
				if (item == null)
					return true;
				count++;
			}
		}
		return count == 0;
	}

	/// <summary>
	/// Null for a path no outfit has.
	/// </summary>
	public static OutfitItem GetItemByPath(string path)
	{
		foreach (OutfitItem[] items in GetAllItemsPrefab().Values)
		{
			foreach (OutfitItem item in items)
			{
				if (item.outfitPath == path)
					return item;
			}
		}
		return null;
	}

	/// <summary>
	/// The outfits of each type not owned yet that can be had the given way.
	/// </summary>
	public static Dictionary<OutfitType, OutfitItem[]> GetPossibleToAchive(OutfitItemAchieveType achieveType)
	{
		Dictionary<OutfitType, OutfitItem[]> possible = new Dictionary<OutfitType, OutfitItem[]>();
		foreach (KeyValuePair<OutfitType, OutfitItem[]> pair in GetAllItemsPrefab())
		{
			List<OutfitItem> items = new List<OutfitItem>();
			foreach (OutfitItem item in pair.Value)
			{
				float value;
				if (!IsBought(item) && item.GetAchiveTypeData(achieveType, out value))
					items.Add(item);
			}
			possible[pair.Key] = items.ToArray();
		}
		return possible;
	}

	public static bool IsBought(OutfitItem item)
	{
		return item != null && Inventory.Contains(item.outfitPath);
	}

	public static bool IsEquped(OutfitItem item)
	{
		return IsBought(item) && PlayerPrefsWrapper.GetString(SLOT + TypeOf(item), string.Empty) == item.outfitPath;
	}

	/// <summary>
	/// Gives the outfit the given way. Gold is paid from the coins (a locked outfit, with a
	/// negative price, can't be bought); real money is never taken here, that way gives nothing.
	/// False when the outfit is owned already, can't be had that way, or the coins are short.
	/// </summary>
	public static bool EarnOutfit(OutfitItem item, OutfitItemAchieveType achieveType)
	{
		float value;
		if (IsBought(item) || !item.GetAchiveTypeData(achieveType, out value))
			return false;

		switch (achieveType)
		{
			case OutfitItemAchieveType.GOLD:
				if (value < 0 || !GameInfo.PurchaseForCoin((int)value))
					return false;
				break;
			case OutfitItemAchieveType.MONEY:
				return false;
		}

		List<string> owned = Inventory;
		owned.Add(item.outfitPath);
		SaveInventory(owned);
		return true;
	}

	/// <summary>
	/// Wears an owned outfit in its type's slot.
	/// </summary>
	public static void SetOutfit(OutfitItem item)
	{
		if (!IsBought(item))
			return;

		PlayerPrefsWrapper.SetString(SLOT + TypeOf(item), item.outfitPath);
		PlayerPrefsWrapper.Save();
	}

	/// <summary>
	/// The outfit worn in the slot, or defaultItem when the slot is empty.
	/// </summary>
	public static OutfitItem GetOutfitInTypeSlot(OutfitType type, OutfitItem defaultItem = null)
	{
		OutfitItem item = GetItemByPath(PlayerPrefsWrapper.GetString(SLOT + type, string.Empty));
		return item != null ? item : defaultItem;
	}

	/// <summary>
	/// The saved outfit keys and values, all joined with '#':
	/// "_outfit/inventory/count#2#_outfit/inventory/0#...".
	/// </summary>
	public static string BuildiCloudString()
	{
		List<string> parts = new List<string>();
		List<string> owned = Inventory;
		parts.Add(INVENTORY_COUNT);
		parts.Add(owned.Count.ToString());
		for (int i = 0; i < owned.Count; i++)
		{
			parts.Add(INVENTORY_ITEM + i);
			parts.Add(owned[i]);
		}
		foreach (OutfitType type in GetOutfitTypeArray())
		{
			parts.Add(SLOT + type);
			parts.Add(PlayerPrefsWrapper.GetString(SLOT + type, string.Empty));
		}
		return string.Join(SEPARATOR.ToString(), parts.ToArray());
	}

	private static OutfitType TypeOf(OutfitItem item)
	{
		foreach (OutfitType type in GetOutfitTypeArray())
		{
			if (item.outfitPath.StartsWith(ROOT + type + "/"))
				return type;
		}
		return OutfitType.HELMET;
	}

	/// <summary>
	/// Read from the prefs at each use, so a reload of the prefs is seen.
	/// </summary>
	private static List<string> Inventory
	{
		get
		{
			List<string> inventory = new List<string>();
			if (!PlayerPrefsWrapper.HasKey(INVENTORY_COUNT))
			{
				inventory.Add(DEFAULT_HELMET);
				return inventory;
			}
			int count = PlayerPrefsWrapper.GetInt(INVENTORY_COUNT, 0);
			for (int i = 0; i < count; i++)
			{
				inventory.Add(PlayerPrefsWrapper.GetString(INVENTORY_ITEM + i, string.Empty));
			}
			return inventory;
		}
	}

	private static void SaveInventory(List<string> inventory)
	{
		PlayerPrefsWrapper.SetInt(INVENTORY_COUNT, inventory.Count);
		for (int i = 0; i < inventory.Count; i++)
		{
			PlayerPrefsWrapper.SetString(INVENTORY_ITEM + i, inventory[i]);
		}
		PlayerPrefsWrapper.Save();
	}
}
