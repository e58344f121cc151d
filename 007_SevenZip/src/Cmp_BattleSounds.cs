/*
 * Plays the battle's sound effects in response to events from Cmp_BattleGermesGame. Initialize
 * looks up folder indices for the sound paths and caches them in static fields, where -2 means
 * "not looked up yet". It then registers the component with SoundsManager and with the battle
 * game. BattleGermesEvent maps each event to a clip or folder on one of the HermesSourcesStorage
 * sources. Two Amour-only indices are filled in OnLoaded instead of Initialize, and subclasses
 * override Initialize and BattleGermesEvent, calling the base first, to add sounds of their own.
 */
using System;
using UnityEngine;

public class Cmp_BattleSounds : ComponentBase, ISoundBundleLoader, IBattleGermesListener {
	private const string READY_SOUND = "Hero/BonusTake/hero_emo_calm_01";
	private const string SHEEP_SHOW_SOUND = "Hermes/SheepShow";
	private const string STEADY_SOUND = "Hermes/StartBattle";
	private const string SHEEP_HIDE_SOUNDS = "Hermes/SheepHide";
	private const string PERSY_DAMAGE_SOUNDS = "Hermes/PerseyGetDamage";
	private const string LIGHTNING = "Hermes/Lightning";
	private const string AMUR_ARCH = "Hermes/AmurArch";
	private const string AMUR_LIGHTING = "Hermes/AmurLighting";

	/// <summary>
	/// Static sentinels shared by every instance and subclass: an index is fetched while it still
	/// holds -2, and any other value is reused as is.
	/// </summary>
	private static int sheepShowSoundIndex = -2;
	private static int steadySoundIndex = -2;
	private static int sheepHideSoundIndex = -2;
	private static int perseyDamageSoundIndex = -2;
	private static int lightningSoundIndex = -2;
	/// <summary>
	/// amourLighting and amourArch are assigned only in OnLoaded, so an Amour-type event handled
	/// before OnLoaded has run passes -2 to PlayFolder.
	/// </summary>
	private static int amourLighting = -2;
	private static int amourArch = -2;

	private const string THREE = "Hermes/CountDown/fight_3";
	private const string TWO = "Hermes/CountDown/fight_2";
	private const string ONE = "Hermes/CountDown/fight_1";
	private const string FIGHT = "Hermes/StartFight";

	public override void Initialize(bool firstInit) {
		// Each guarded lookup runs only while its field still holds the -2 sentinel, so later
		// Initialize calls on any instance skip the lookup.
		if (sheepShowSoundIndex == -2) {
			sheepShowSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(SHEEP_SHOW_SOUND);
		}
		if (steadySoundIndex == -2) {
			steadySoundIndex = SoundsPlayer.Instance.GetFoldexIndex(STEADY_SOUND);
		}
		if (sheepHideSoundIndex == -2) {
			sheepHideSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(SHEEP_HIDE_SOUNDS);
		}
		if (perseyDamageSoundIndex == -2) {
			perseyDamageSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(PERSY_DAMAGE_SOUNDS);
		}
		if (lightningSoundIndex == -2) {
			lightningSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(LIGHTNING);
		}
		// Both registrations happen on every Initialize call, whether or not firstInit is true.
		SoundsManager.Instance.AddListener(this);
		Cmp_BattleGermesGame.Instance.AddListener(this);
	}

	#region IBattleGermesListener implementation

	/// <summary>
	/// The data argument is not read here. Most events play exactly one sound, but Steady plays
	/// two: the steady cue on the UI source and the first countdown clip.
	/// </summary>
	public virtual void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data) {
		switch (battleEvent) {
			case Cmp_BattleGermesGame.BattleEvent.Ready:
				SoundsPlayer.Instance.PlayClip(HermesSourcesStorage.Instance.Hero, SoundsManager.Instance[READY_SOUND], QueueType.NotEnqueueForce);
				break;
			case Cmp_BattleGermesGame.BattleEvent.SheepArrived:
				// default shares the Sheep branch, so every battle type other than Amour uses the
				// sheep-show folder.
				switch (Cmp_BattleGermesGame.Type) {
					case Cmp_BattleGermesGame.BattleType.Sheep:
					default:
						SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.SheepShow, sheepShowSoundIndex, QueueType.NotEnqueueForce);
						break;
					case Cmp_BattleGermesGame.BattleType.Amour:
						SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.SheepShow, amourArch, QueueType.NotEnqueueForce);
						break;
				}
				break;
			case Cmp_BattleGermesGame.BattleEvent.Steady:
				SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.UI, steadySoundIndex, QueueType.NotEnqueueForce);
				// Steady, SteadySheep and SheepsOut each play one countdown clip looked up by path
				// (THREE, TWO, ONE). Fight instead plays a random clip from the FIGHT folder.
				SoundsPlayer.Instance.PlayClip(HermesSourcesStorage.Instance.CountDown, SoundsManager.Instance[THREE], QueueType.NotEnqueueForce);
				break;
			case Cmp_BattleGermesGame.BattleEvent.SteadySheep:
				SoundsPlayer.Instance.PlayClip(HermesSourcesStorage.Instance.CountDown, SoundsManager.Instance[TWO], QueueType.NotEnqueueForce);
				break;
			case Cmp_BattleGermesGame.BattleEvent.SheepsOut:
				SoundsPlayer.Instance.PlayClip(HermesSourcesStorage.Instance.CountDown, SoundsManager.Instance[ONE], QueueType.NotEnqueueForce);
				break;
			case Cmp_BattleGermesGame.BattleEvent.Fight:
				SoundsPlayer.Instance.PlayClip(HermesSourcesStorage.Instance.CountDown, SoundsManager.Instance.GetRandomClipFromFolder(FIGHT), QueueType.NotEnqueueForce);
				break;
			case Cmp_BattleGermesGame.BattleEvent.AttakStart:
				SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Sheep, sheepHideSoundIndex, QueueType.NotEnqueueForce);
				break;
			case Cmp_BattleGermesGame.BattleEvent.Damage:
				SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Hero, perseyDamageSoundIndex, QueueType.NotEnqueueForce);
				break;
			case Cmp_BattleGermesGame.BattleEvent.SheepTap:
				// As with SheepArrived, only the Amour type switches to its own index, and every
				// other type falls to the lightning folder.
				switch (Cmp_BattleGermesGame.Type) {
					case Cmp_BattleGermesGame.BattleType.Sheep:
					default:
						SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Lightning, lightningSoundIndex, QueueType.NotEnqueueForce);
						break;
					case Cmp_BattleGermesGame.BattleType.Amour:
						SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Lightning, amourLighting, QueueType.NotEnqueueForce);
						break;
				}
				break;
			// SheepMiss and Final reuse the same lightning folder as a tap in a non-Amour battle.
			case Cmp_BattleGermesGame.BattleEvent.SheepMiss:
				SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Lightning, lightningSoundIndex, QueueType.NotEnqueueForce);
				break;
			case Cmp_BattleGermesGame.BattleEvent.Final:
				SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Lightning, lightningSoundIndex, QueueType.NotEnqueueForce);
				break;
			
		}
	}
	
	#endregion
	
	/// <summary>
	/// Fills the two Amour indices with the same -2 guard as Initialize; because the fields are
	/// static, a value set here serves all instances.
	/// </summary>
	public void OnLoaded() {
		if (amourLighting == -2) {
			amourLighting = SoundsPlayer.Instance.GetFoldexIndex(AMUR_LIGHTING);
		}
		if(amourArch == -2) {
			amourArch = SoundsPlayer.Instance.GetFoldexIndex(AMUR_ARCH);
		}
	}
}
