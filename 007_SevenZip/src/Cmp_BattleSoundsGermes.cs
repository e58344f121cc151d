/*
 * Extends the base battle sounds with Hermes kicks, Persey hits, a lose sound and an end-of-battle
 * voice line. Each override calls the base first, so every base sound still plays and these cases
 * only add to it. Win and Lose record the outcome in wasWin, and Over later reads it to choose
 * between the win and lose replics.
 */
using UnityEngine;

public class Cmp_BattleSoundsGermes : Cmp_BattleSounds {
	private const string FINAL_KICKS = "Hermes/FinalKicks";
	private const string HERMES_KICK_SOUNDS = "Hermes/HermesKick";
	private const string PERSEY_HIT_SOUNDS = "Hermes/PerseyHit";
	private const string LOSE_SOUNDS = "Hermes/Lose";
	private const string LOSE_REPLIC = "Hero/FallHitFirst";
	private const string WIN_REPLIC = "Hero/JumpOn/Happy";
	/// <summary>
	/// Same static -2 cache as in the base class, shared by all instances.
	/// </summary>
	private static int hermesKickSoundIndex = -2;
	private static int perseyHitSoundIndex = -2;
	private static int finalKick = -2;
	private static int loseSoundIndex = -2;
	private static int winReplic = -2;
	private static int loseReplic = -2;
	/// <summary>
	/// Stays false until a Win event arrives, so an Over with no Win before it, or one that follows
	/// a Lose, plays the lose replic.
	/// </summary>
	private bool wasWin;
	public override void Initialize(bool firstInit) {
		// The base runs first so that its shared indices and listener registrations are in place
		// before the extra indices are fetched.
		base.Initialize(firstInit);
		if (hermesKickSoundIndex == -2) {
			hermesKickSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(HERMES_KICK_SOUNDS);
		}
		if (finalKick == -2) {
			finalKick = SoundsPlayer.Instance.GetFoldexIndex(FINAL_KICKS);
		}
		if (loseSoundIndex == -2) {
			loseSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(LOSE_SOUNDS);
		}
		if (winReplic == -2) {
			winReplic = SoundsPlayer.Instance.GetFoldexIndex(WIN_REPLIC);
		}
		if (loseReplic == -2) {
			loseReplic = SoundsPlayer.Instance.GetFoldexIndex(LOSE_REPLIC);
		}
		if (perseyHitSoundIndex == -2) {
			perseyHitSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(PERSEY_HIT_SOUNDS);
		}
	}

	public override void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data) {
		// Base sounds for the same event play before the cases below; for example, Over has no
		// base sound, so only the replic plays.
		base.BattleGermesEvent(battleEvent, data);
		switch (battleEvent) {
			case Cmp_BattleGermesGame.BattleEvent.Kick:
				SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Game, hermesKickSoundIndex, QueueType.NotEnqueueForce);
				break;
			case Cmp_BattleGermesGame.BattleEvent.FinalBattleWinAnim:
			SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Hermes, finalKick, QueueType.NotEnqueueForce);
				break;
			case Cmp_BattleGermesGame.BattleEvent.Lose:
			SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Hermes, loseSoundIndex, QueueType.NotEnqueueForce);
			wasWin = false;
				break;
			case Cmp_BattleGermesGame.BattleEvent.Attak:
			SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Game, perseyHitSoundIndex, QueueType.NotEnqueueForce);
				break;
			case Cmp_BattleGermesGame.BattleEvent.Win:
					wasWin = true;
				break;
			case Cmp_BattleGermesGame.BattleEvent.Over:
			// Example: a Win followed by Over plays winReplic on the Hero source; a Lose followed
			// by Over plays the lose sound and then loseReplic.
			SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Hero, wasWin == true ? winReplic : loseReplic, QueueType.NotEnqueueForce);
				break;
		}
	}
}
