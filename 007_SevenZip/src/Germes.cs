using UnityEngine;

/// <summary>
/// Hermes flying in the run. His rival control is the variant Cmp_GermesControlSet picks for the
/// level; after a battle he comes back beaten or running away. The coins he gives are multiplied by
/// the Hermes coin multiplier, and what the multiplier added is counted for the results screen.
/// </summary>
public class Germes : PlayObject, IBattleGermesListener, IMainThread
{
	private static Cmp_GermesControl germesController;

	/// <summary>
	/// Coins added by the multiplier this run: the results screen shows them with the helmet
	/// bonus instead of with the base coins.
	/// </summary>
	private static int statTotalCoinMultiplied;

	public static Cmp_GermesControl GermesController
	{
		get { return germesController; }
	}

	public static int StatTotalCoinMultiplied
	{
		get { return statTotalCoinMultiplied; }
	}

	public static bool IsEnable()
	{
		return Cmp_GermesControl.IsEnable;
	}

	/// <summary>
	/// Example: 10 coins with a multiplier of 1.5 give 15.
	/// </summary>
	public static int CalculateMultipliedCoin(int coin)
	{
		return Mathf.RoundToInt(coin * PropertiesResolverCoins.ValueHermesCoinMultiplier);
	}

	/// <summary>
	/// Takes coins already multiplied by CalculateMultipliedCoin and counts the part the
	/// multiplier added: 15 coins with a multiplier of 1.5 count 5.
	/// </summary>
	public static void AddCoinToStat(int multipliedCoin)
	{
		statTotalCoinMultiplied += multipliedCoin - Mathf.RoundToInt(multipliedCoin / PropertiesResolverCoins.ValueHermesCoinMultiplier);
	}

	public override string GetKeyName()
	{
		return Constants.KEY_NAME_GERMES;
	}

	private void Awake()
	{
		MainThread.GetInstance().AddListener(this);
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		germesController = GetComponent<Cmp_GermesControlSet>().GetGermesControl();
	}

	#region IBattleGermesListener implementation

	public void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data)
	{
		switch (battleEvent)
		{
			case Cmp_BattleGermesGame.BattleEvent.Over:
				// The battle took Hermes out of the run; he comes back where it was fought, beaten
				// when he lost it and running away when he won it.
				Vector3 battlePosition = Cmp_BattleGermesGame.Instance.transform.position;
				PlayObjectStorage.GetInstance().CreatePlayObjectByName(GetKeyName(), battlePosition, Quaternion.identity, null, false);

				if ((Cmp_BattleGermesGame.BattleEvent)((int)data) == Cmp_BattleGermesGame.BattleEvent.Lose)
				{
					germesController.SetState(GermesState.RunAway);
				}
				else
				{
					germesController.SetState(GermesState.Beaten);
				}
				break;
		}
	}

	#endregion

	#region IMainThread implementation

	public void LevelStart()
	{
		statTotalCoinMultiplied = 0;
		if (Cmp_BattleGermesGame.Instance != null)
		{
			Cmp_BattleGermesGame.Instance.AddListener(this);
		}
	}

	public void LevelEnd()
	{
	}

	public void PlayerDeath()
	{
	}

	public void PlayerFinish()
	{
	}

	public void PlayerDeathStart()
	{
	}

	#endregion
}
