/*
 * Adds an Icarus success or failure sound, played on the lightning source, to the base battle
 * sounds when FinalBattleWinAnim fires.
 */
using UnityEngine;

public class Cmp_BattleSoundsIcarus : Cmp_BattleSounds, ISoundBundleLoader {
	private const string SOUND_ICARUS_FAIL = "Hades/icarus_fail";
	private const string SOUND_ICARUS_SUCCSESS = "Hades/icarus_success";

	/// <summary>
	/// Per-instance fields, unlike the base class's static cache; they hold -2 until this
	/// instance's OnLoaded runs.
	/// </summary>
	private int soundIcarusFailIndex = -2;
	private int soundIcarusSuccsessIndex = -2;

	private bool isFinal;

	public override void Initialize(bool firstInit) {
		base.Initialize(firstInit);
		SoundsManager.Instance.AddListener(this);
		isFinal = false;
	}

	public override void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data) {
		base.BattleGermesEvent(battleEvent, data);
		switch(battleEvent) {
			case Cmp_BattleGermesGame.BattleEvent.FinalBattleWinAnim:
				// data must unbox to int, as a boxed int or a boxed BattleEvent does; null or
				// another type throws. The success sound plays only when data equals Final, and
				// any other value plays the fail sound.
				if((Cmp_BattleGermesGame.BattleEvent)((int)data) != Cmp_BattleGermesGame.BattleEvent.Final) {
					SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Lightning, soundIcarusFailIndex, QueueType.NotEnqueueForce);
				} else {
					SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Lightning, soundIcarusSuccsessIndex, QueueType.NotEnqueueForce);
				}
				break;

			case Cmp_BattleGermesGame.BattleEvent.Over:
				
				break;
		}
	}

	/// <summary>
	/// Because the class lists ISoundBundleLoader again, calls made through that interface reach
	/// this OnLoaded, which hides the base one. It refetches both indices on every call, with no -2
	/// check.
	/// </summary>
	public void OnLoaded() {
		soundIcarusFailIndex = SoundsPlayer.Instance.GetFoldexIndex(SOUND_ICARUS_FAIL);
		soundIcarusSuccsessIndex = SoundsPlayer.Instance.GetFoldexIndex(SOUND_ICARUS_SUCCSESS);
	}
}
