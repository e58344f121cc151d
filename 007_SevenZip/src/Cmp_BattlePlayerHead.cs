/*
 * Registers this player head model as a listener of the serialized battle game, once, on first
 * initialization; its handler ignores every battle event.
 */
using UnityEngine;

public class Cmp_BattlePlayerHead : Cmp_PlayerHeadModel, IBattleGermesListener {
	
	[SerializeField]
	private Cmp_BattleGermesGame battleGame;
	
	public override void Initialize(bool firstInit) {
		base.Initialize(firstInit);
		if (firstInit) {
			battleGame.AddListener(this);
		}
	}
	
	public void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data) {}
}
