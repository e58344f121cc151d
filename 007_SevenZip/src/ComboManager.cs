using UnityEngine;

/// <summary>
/// The combo: every stomp before the hero touches the ground again is a point. From the second
/// point on the combo counter shows (x2, x3...); when the combo ends - the hero lands, falls or is
/// hit - it pays its coins into the run and a "bonus N coins!" text shows them.
/// </summary>
public class ComboManager
{
	private static ComboManager instance;

	/// <summary>
	/// Stomps in the combo going on.
	/// </summary>
	private int points;

	private Combo combo;
	private ComboEnd comboEnd;

	public static ComboManager GetInstance()
	{
		if (instance == null)
		{
			instance = new ComboManager();
		}
		return instance;
	}

	/// <summary>
	/// Coins a combo pays: per stomp after the first, the combo base times the multipliers; a coin
	/// helmet's multiplier is part of it. Two stomps pay 2 coins, five pay 8.
	/// </summary>
	private static int CoinsFor(int comboPoints)
	{
		if (comboPoints < 2)
		{
			return 0;
		}
		return (comboPoints - 1) * PropertiesResolverCoins.ValueMultiplierBase * PropertiesResolverCoins.ValueMultiplier
			* PropertiesResolverCoins.ValuePerComboMultiplier;
	}

	public void AddPoint()
	{
		points++;

		TaskController.Instance.AddPoint<TaskMakeCombo>(points);

		if (points < 2)
		{
			return;
		}

		// The counter is put up where the location has one.
		PlayObjectStorage storage = PlayObjectStorage.GetInstance();
		if ((combo == null || !combo.gameObject.active) && storage.IsOnLocation(Constants.EFFECT_COMBO))
		{
			combo = storage.CreatePlayObjectByName(Constants.EFFECT_COMBO, Vector3.zero, Quaternion.identity, Camera.mainCamera.transform) as Combo;
		}
		if (combo != null)
		{
			// The counter shows one more than it is given.
			combo.UpdateComboNumber(points - 1);
		}
	}

	/// <summary>
	/// Ends the combo going on, if any, and pays it.
	/// </summary>
	public void EndCombo()
	{
		int ended = points;
		points = 0;

		if (ended < 2)
		{
			return;
		}

		int coins = CoinsFor(ended);

		GameInfo gameInfo = GameInfo.GetInstance();
		gameInfo.AddCoin(coins);
		gameInfo.ComboCoinCount += coins;
		// Kept as the counter's value less one, as the results show it.
		if (ended - 1 > gameInfo.ComboMax)
		{
			gameInfo.ComboMax = ended - 1;
		}

		if (combo != null && combo.gameObject.active)
		{
			// The counter turns into the coins and then goes back to the storage by itself.
			combo.UpdateCointNumber(coins);
		}
		combo = null;

		if (comboEnd == null)
		{
			GameObject go = GameObject.Find(Constants.EFFECT_COMBO_END);
			if (go != null)
			{
				comboEnd = go.GetComponent<ComboEnd>();
			}
		}
		if (comboEnd != null)
		{
			comboEnd.PlayCombo(coins);
		}
	}
}
