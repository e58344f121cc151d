using UnityEngine;

/// <summary>
/// One level of a power-up: its price in the market, its name and description, and what it sets
/// in the game while it is the current level.
/// </summary>
public class FM2_UpgradeBase : MonoBehaviour
{
	[SerializeField]
	private int cost = 0;
	[SerializeField]
	private string displayName = string.Empty;
	[SerializeField]
	private string[] descriptionLines = new string[0];

	/// <summary>
	/// The market's discounts apply: 100 coins cost 90 with the main discount on.
	/// </summary>
	public int Cost
	{
		get
		{
			return MarketVisualModel.DiscontPrice(cost);
		}
	}

	public string DisplayName
	{
		get
		{
			return displayName;
		}
	}

	public string[] DescriptionLines
	{
		get
		{
			return descriptionLines;
		}
	}

	/// <summary>
	/// Copies the level's values to the game's resolvers.
	/// </summary>
	public virtual void SetGlobalParams()
	{
	}

	/// <summary>
	/// Grants what a purchase of the power-up gives at this level.
	/// </summary>
	public virtual void PurchaseComplete(string productId, string purchaseToken)
	{
	}
}
