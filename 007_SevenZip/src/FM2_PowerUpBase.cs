using UnityEngine;
using System;
using GameStore;

/// <summary>
/// Base of the market power-ups. The levels are the upgrade components of GetUpgradeType found
/// under the power-up, in hierarchy order; the level reached is saved under GetPowerUpKey. A
/// power-up with a store ID in AppStore is bought with real money through the billing, any other
/// for coins.
/// </summary>
public abstract class FM2_PowerUpBase : MonoBehaviour
{
	protected const string PowerUpKeyPrefix = "FM2_PowerUp_";

	/// <summary>
	/// The power-up waiting for the billing's answer; cleared when the answer comes.
	/// </summary>
	public static FM2_PowerUpBase _purchasedItem = null;

	[SerializeField]
	private string displayName = string.Empty;
	/// <summary>
	/// Price in coins of one use bought at the level start market.
	/// </summary>
	[SerializeField]
	private int cost = 0;
	[SerializeField]
	private bool nonConsumable = false;
	/// <summary>
	/// The store's product for a power-up sold for real money; none for coins.
	/// </summary>
	[SerializeField]
	private AppStoreItem appStore = null;
	[SerializeField]
	private FM2_Icon iconPrefab = null;

	private FM2_UpgradeBase[] upgrades = null;

	protected abstract string GetPowerUpKey();
	protected abstract Type GetUpgradeType();

	public string DisplayName
	{
		get
		{
			return displayName;
		}
	}

	/// <summary>
	/// The pirate helmet's discount applies: 100 coins cost 80 with it.
	/// </summary>
	public int Cost
	{
		get
		{
			return (int)(cost * PropertiesResolverStartMarket.ValueDiscountMultiplier);
		}
	}

	public AppStoreItem AppStore
	{
		get
		{
			return appStore;
		}
	}

	public FM2_Icon IconPrefab
	{
		get
		{
			return iconPrefab;
		}
	}

	/// <summary>
	/// Free uses given to the player, kept by the game store under the power-up key.
	/// </summary>
	public bool InStock
	{
		get
		{
			Stuff stuff = InGameStorage.GetInstance().GetStuffByID(GetPowerUpKey());
			return stuff != null && stuff.GetCount() > 0;
		}
	}

	public virtual bool CanBuy
	{
		get
		{
			return InStock || GameInfo.TotalCoin >= Cost;
		}
	}

	private FM2_UpgradeBase[] Upgrades
	{
		get
		{
			if (upgrades == null)
			{
				Component[] found = GetComponentsInChildren(GetUpgradeType(), true);
				upgrades = new FM2_UpgradeBase[found.Length];
				for (int i = 0; i < found.Length; i++)
				{
					upgrades[i] = (FM2_UpgradeBase)found[i];
				}
			}
			return upgrades;
		}
	}

	public int UpgradesCount
	{
		get
		{
			return Upgrades.Length;
		}
	}

	/// <summary>
	/// A saved level out of range (an older save with more levels) reads as the last one.
	/// </summary>
	public int CurrentUpgradeIndex
	{
		get
		{
			int index = PlayerPrefsWrapper.GetInt(GetPowerUpKey(), 0);
			return Mathf.Clamp(index, 0, MathUtil.Max(0, UpgradesCount - 1));
		}
	}

	public bool CanUpgrade
	{
		get
		{
			return CurrentUpgradeIndex < UpgradesCount - 1;
		}
	}

	public T GetUpgrade<T>(int index) where T : FM2_UpgradeBase
	{
		if (index < 0 || index >= UpgradesCount)
			return null;
		return Upgrades[index] as T;
	}

	public T GetCurrentUpgrade<T>() where T : FM2_UpgradeBase
	{
		return GetUpgrade<T>(CurrentUpgradeIndex);
	}

	/// <summary>
	/// Null when the last level is reached.
	/// </summary>
	public T GetNextUpgrade<T>() where T : FM2_UpgradeBase
	{
		return GetUpgrade<T>(CurrentUpgradeIndex + 1);
	}

	/// <summary>
	/// Saves the level and applies its parameters. Out of range levels are ignored.
	/// </summary>
	public void SetUpgrade(int index)
	{
		if (index < 0 || index >= UpgradesCount)
			return;

		PlayerPrefsWrapper.SetInt(GetPowerUpKey(), index);
		PlayerPrefsWrapper.Save();
		Upgrades[index].SetGlobalParams();
	}

	/// <summary>
	/// Moves to the next level; the price is the caller's to take.
	/// </summary>
	public void DoTheUpgrade()
	{
		if (CanUpgrade)
			SetUpgrade(CurrentUpgradeIndex + 1);
	}

	/// <summary>
	/// One use for coins: a free use in stock is spent first. False when the coins are short.
	/// </summary>
	public bool Buy()
	{
		if (InStock)
			return InGameStorage.GetInstance().GetStuffByID(GetPowerUpKey()).Reduce(1);

		return GameInfo.PurchaseForCoin(Cost);
	}

	/// <summary>
	/// A store item goes to the billing, which answers later through PurchaseComplete or
	/// PurchaseFailed (the store is asked for the product first if it hasn't been); a coin item is
	/// answered at once.
	/// </summary>
	public void TryPurchase()
	{
		if (appStore != null && !string.IsNullOrEmpty(appStore.ID))
		{
			if (!InAppPurchase.IsProductsReceived)
				InAppPurchase.ReceiveItemsInfo(new AppStoreItem[] { appStore });

			_purchasedItem = this;
			InAppPurchase.Buy(this, appStore.ID, PurchaseComplete, nonConsumable);
			return;
		}

		if (Buy())
			PurchaseComplete(null, null);
		else
			PurchaseFailed();
	}

	/// <summary>
	/// The current level grants what was bought.
	/// </summary>
	public virtual void PurchaseComplete(string productId, string purchaseToken)
	{
		_purchasedItem = null;
		FM2_UpgradeBase upgrade = GetCurrentUpgrade<FM2_UpgradeBase>();
		if (upgrade != null)
			upgrade.PurchaseComplete(productId, purchaseToken);
	}

	public virtual void PurchaseFailed()
	{
		_purchasedItem = null;
	}

	/// <summary>
	/// Puts the power-up to work for the run.
	/// </summary>
	public virtual void Execute()
	{
		FM2_UpgradeBase upgrade = GetCurrentUpgrade<FM2_UpgradeBase>();
		if (upgrade != null)
			upgrade.SetGlobalParams();
	}

	public FM2_Icon BuildIcon()
	{
		return (FM2_Icon)Instantiate(iconPrefab);
	}

	public virtual void LevelStart()
	{
		FM2_UpgradeBase upgrade = GetCurrentUpgrade<FM2_UpgradeBase>();
		if (upgrade != null)
			upgrade.SetGlobalParams();
	}

	public virtual void LevelEnd()
	{
	}

	/// <summary>
	/// The power-up of that type in the scene or among the loaded prefabs; they all read the same
	/// saved level.
	/// </summary>
	public static T GetPowerUp<T>() where T : FM2_PowerUpBase
	{
		T powerUp = FindObjectOfType(typeof(T)) as T;
		if (powerUp == null)
		{
			UnityEngine.Object[] all = Resources.FindObjectsOfTypeAll(typeof(T));
			if (all.Length > 0)
				powerUp = all[0] as T;
		}
		return powerUp;
	}
}
