/*
 * Plays market interface sounds by folder index through SoundsPlayer and passes other market
 * events to Log, whose body is empty. The folder indexes are static and start at -2, which marks
 * them as not yet resolved. The first Awake resolves each index from its folder name through
 * SoundsManager, and later instances reuse it. Open, Close, category switches, item selection and
 * the Buy and Equip actions play sounds. The other events only call Log, and FoldingStart,
 * FoldingFinish and UnFold always throw.
 */
using System;
using UnityEngine;

public class MarketUI_Sounds : MonoBehaviour
{
	public enum BuyButtonAction
	{
		Buy,
		CanNotBuy,
		Full,
		Bought,
		Equip,
		Equipped,
		NotEnoughCoins
	}

	private const string OPEN = "Market/Open";

	private const string CLOSE = "Market/Close";

	private const string SWITCH = "Market/Switch";

	private const string CLICK = "Button";

	private const string BUYCLICK = "Market/Buy";

	private const string EQUIP = "Hero/BonusTake";

	/// <summary>
	/// These indexes are shared by all instances. A sound method called before any Awake passes -2
	/// to PlayFolder.
	/// </summary>
	private static int openIndex = -2;

	private static int closeIndex = -2;

	private static int switchIndex = -2;

	private static int buttonIndex = -2;

	private static int equipIndex = -2;

	private static int buyIndex = -2;

	private void Log(string eventName)
	{
	}

	private void PlaySound(int index)
	{
		// Every sound plays on the same click audio source with QueueType.NotEnqueueForce.
		SoundsPlayer.Instance.PlayFolder(UISourcesStorage.Instance.AudioSourceClick, index, QueueType.NotEnqueueForce);
	}

	public void Open()
	{
		this.PlaySound(MarketUI_Sounds.openIndex);
	}

	public void Close()
	{
		this.PlaySound(MarketUI_Sounds.closeIndex);
	}

	public void FoldingStart()
	{
		this.Log("FoldingStart");
		// Throws on every call, so no caller may invoke this method.
		throw new Exception("this method can not be used");
	}

	public void FoldingFinish()
	{
		this.Log("FoldingFinish");
		throw new Exception("this method can not be used");
	}

	public void Fold()
	{
		this.Log("Fold");
	}

	public void UnFold()
	{
		this.Log("UnFold");
		throw new Exception("this method can not be used");
	}

	public void SelectFuckingItem(FM_Item item)
	{
		this.PlaySound(MarketUI_Sounds.buttonIndex);
		this.Log("SelectFuckingItem [" + item.Title + "]");
	}

	public void SelectOutfitItem(OutfitItem item)
	{
		this.PlaySound(MarketUI_Sounds.buttonIndex);
		this.Log("SelectOutfitItem [" + item.outfitName + "]");
	}

	public void SelectCategory(MarketUI_Pages.PagesCategoryType type)
	{
		this.Log("SelectCategory [type = " + type.ToString() + "]");
		this.PlaySound(MarketUI_Sounds.switchIndex);
	}

	public void NextPage()
	{
		this.Log("NextPage");
	}

	public void PreviousPage()
	{
		this.Log("PreviousPage");
	}

	public void BuyButtonPressed(MarketUI_Sounds.BuyButtonAction action)
	{
		// Only Buy and Equip have sounds; every other action returns silently.
		switch (action)
		{
		case MarketUI_Sounds.BuyButtonAction.Buy:
			this.PlaySound(MarketUI_Sounds.buyIndex);
			break;
		case MarketUI_Sounds.BuyButtonAction.Equip:
			this.PlaySound(MarketUI_Sounds.equipIndex);
			break;
		}
	}

	public void BuyFailed()
	{
		this.Log("BuyFailed");
	}

	public void BuyCanceled()
	{
		this.Log("BuyCanceled");
	}

	public void RestorePurchasePressed()
	{
		this.Log("RestorePurchasePressed");
	}

	public void RestorePurchaseCompleted()
	{
		this.Log("RestorePurchaseCompleted");
	}

	public void RestorePurchaseFailed()
	{
		this.Log("RestorePurchaseFailed");
	}

	public void BackButtonPressed()
	{
		this.Log("BackButtonPressed");
	}

	private void Awake()
	{
		// Each index is looked up only while it still holds -2, so a lookup that returns -2 is
		// tried again by the next instance.
		if (MarketUI_Sounds.openIndex == -2)
		{
			MarketUI_Sounds.openIndex = SoundsManager.Instance.GetFolderIndex("Market/Open");
		}
		if (MarketUI_Sounds.closeIndex == -2)
		{
			MarketUI_Sounds.closeIndex = SoundsManager.Instance.GetFolderIndex("Market/Close");
		}
		if (MarketUI_Sounds.switchIndex == -2)
		{
			MarketUI_Sounds.switchIndex = SoundsManager.Instance.GetFolderIndex("Market/Switch");
		}
		if (MarketUI_Sounds.equipIndex == -2)
		{
			MarketUI_Sounds.equipIndex = SoundsManager.Instance.GetFolderIndex("Hero/BonusTake");
		}
		if (MarketUI_Sounds.buttonIndex == -2)
		{
			MarketUI_Sounds.buttonIndex = SoundsManager.Instance.GetFolderIndex("Button");
		}
		if (MarketUI_Sounds.buyIndex == -2)
		{
			MarketUI_Sounds.buyIndex = SoundsManager.Instance.GetFolderIndex("Market/Buy");
		}
	}
}
