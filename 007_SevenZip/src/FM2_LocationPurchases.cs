using UnityEngine;
using System;

/// <summary>
/// A scene-wide access point that buys a location by its LocationType. Awake stores the component
/// in the static Instance, so Instance stays null until Awake runs and the last component to wake
/// wins.
/// </summary>
public class FM2_LocationPurchases : MonoBehaviour
{
	[SerializeField]
	private FM2_Location[] locations = null;
	private static FM2_LocationPurchases instance = null;
	
	public static FM2_LocationPurchases Instance
	{
		get
		{
			return instance;
		}
	}

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Matches on the Type of each location's level-0 upgrade and starts the purchase on the first
	/// match only. If no location matches, nothing happens.
	/// </summary>
	public void TryPurchase(LocationType type)
	{
		foreach(FM2_Location location in locations)
		{
			if (location.GetUpgrade<FM2_LocationUpgrade>(0).Type == type)
			{
				location.TryPurchase();
				break;
			}
		}
	}
}
