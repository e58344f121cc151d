/*
 * Registers itself as the current player, ends any running combo, and starts play by readying its
 * battle game component.
 */
using UnityEngine;

public class BattleGermes : PlayObject
{
	public override string GetKeyName()
	{
		return "_minigame/BattleGermes";
	}

	public override void Initialize(bool firstInit = false)
	{
		base.Initialize(firstInit);
		GameInfo.GetInstance().Player = this;
		ComboManager.GetInstance().EndCombo();
	}

	public override void Play()
	{
		gameObject.GetComponent<Cmp_BattleGermesGame>().GameReady();
	}
}
