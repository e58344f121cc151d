/*
 * Picks and switches background music and panic voice lines for the menu, the main run and the
 * mini-game. Awake sets the starting theme from the scene name. In the game scene it registers
 * with MainThread and starts the location theme through StartMainRun, which LevelStart runs again
 * before subscribing to background and pursuit events. Update swaps the opening run theme for the
 * faster one just before the first track ends. Background changes, and the nested GermesListener
 * created once PlayObjectStorage reports it is initialized on the mini-game location, restart
 * tracks and set volumes, mostly after checking the current track so a playing theme is not
 * restarted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MusicStarter : MonoBehaviour, IBackgroundListener, IListener<PlayObjectStorageEventType>, IMainThread, PursuitController.Listener
{
	private const string MAINMENU_NAME = "MainMenu";
	private const string GAMESCENE_NAME = "DefaultScene";

	// Music

	public const string MUSIC_PATH = "Music/";
	public const string MENU_THEME = "Music/theme_menu";
	public const string GAME_THEME = "Music/theme_run";
	public const string GAME_THEME2 = "Music/theme_run_fast_2_1";
	public const string LOSE_THEME = "Music/theme_lose";
	public const string HERMES_THEME = "Music/theme_germes_part2";
	public const string HERMES_RUN_THEME = "Music/theme_germes_part1";
	public const string GOOD_END_THEME = "Music/theme_level_good_end";
	public const string GOOD_END_THEME_3STR = "Music/theme_level_good_end_3stars";
	public const string INFERNO_THEME = "Music/inferno_theme_2_1";
	public const string WINTER_THEME = "Music/ZalriVikWinterV2Loop";
	/// <summary>
	/// The _C names are compared with MusicPlayer.CurrentMusic. These checks expect it to hold the
	/// bare file name without the Music/ folder, the same form NameByPath produces.
	/// </summary>
	public const string GAME_THEME2_C = "theme_run_fast_2_1";		// Music name, that searching in music player in this script.
	public const string INFERNO_THEME_C = "inferno_theme_2_1";
	public const string WINTER_THEME_C = "ZalriVikWinterV2Loop";

	public const string HADES_PURSUIT_REPLIC = "Hero/JumpOn/Scary/hero_emo_panic_01";
	public const string PURSUIT_REPLIC = "Hero/JumpOn/Hysteric/hero_emo_panic_05";

	/// <summary>
	/// Length in seconds of GAME_THEME, read in Awake. Update uses it to time the switch to
	/// GAME_THEME2.
	/// </summary>
	float firstSoundTime = 0;
	bool flag = false;

	public void	LevelStart()
	{
		StartMainRun();
		BackgroundController.Instance.AddListener(this);
		PursuitController.AddListener(this);
		MegaCoin.wasReplic = false;
	}

	public void	LevelEnd()
	{
		MusicPlayer.Instance.StartMusic(LOSE_THEME);
		MusicPlayer.Instance.MusicVolume = 0.16f;
	}

	public void	PlayerDeath() { }

	public void	PlayerFinish()
	{
		MusicPlayer.Instance.MusicVolume = 0.20f;
	}

	public void PlayerDeathStart() { }

	public void	Listen(PursuitController.EventType type, int runnersCount)
	{
		switch (type)
		{
			case PursuitController.EventType.PursuitStart:
				SoundsPlayer.Instance.PlayClip(PlayerSourcesStorage.Instance.AudioSourceReplic, PURSUIT_REPLIC, QueueType.NotEnqueueForce);
				break;
			case PursuitController.EventType.HadesShowed:
				SoundsPlayer.Instance.PlayClip(PlayerSourcesStorage.Instance.AudioSourceReplic, HADES_PURSUIT_REPLIC, QueueType.NotEnqueueForce);
				break;
			case PursuitController.EventType.HadesSetAggressive:
				SoundsPlayer.Instance.PlayClip(PlayerSourcesStorage.Instance.AudioSourceReplic, PURSUIT_REPLIC, QueueType.NotEnqueueForce);
				break;
			default:
				break;
		}
	}

	private void Awake()
	{
		try
		{
			// The indexer returns null for an unknown name, so reading length then throws and the
			// catch leaves 0. See Update for what 0 leads to.
			firstSoundTime = SoundsManager.Instance[GAME_THEME].length;		// Берем длину первой дорожки
		}
		catch
		{
			firstSoundTime = 0;
		}

		// Тема основной игры
		if (MusicPlayer.Instance.MusicVolume != 1.0f)
		{
			MusicPlayer.Instance.MusicVolume = 1.0f;
		}
		switch (Application.loadedLevelName)
		{
			case MAINMENU_NAME:
				MusicPlayer.Instance.StartMusic(MENU_THEME);
				MusicPlayer.Instance.MusicVolume = 0.56f;
				break;
			case GAMESCENE_NAME:
				MainThread.GetInstance().AddListener(this);
				StartMainRun();
				break;
		  	default:
				break;
		}
	}

	private void Start()
	{
		PlayObjectStorage.AddListener(this);
	}

	private void Update()
	{
		// Switches about one second before the first track ends: with a 60 s clip, the swap comes
		// once PlayingTime reaches 59. If firstSoundTime stayed 0, the threshold is -1 and the
		// swap comes on the first frame the run theme is current.
		if (MusicPlayer.Instance.CurrentMusic == NameByPath(GAME_THEME) && MusicPlayer.Instance.PlayingTime >= firstSoundTime - 1.0f)
		{
			MusicPlayer.Instance.StartMusic(GAME_THEME2);
			MusicPlayer.Instance.MusicVolume = 0.46f;
		}
	}

	private static string	NameByPath(string path)
	{
		// Drops everything up to the last slash, so "Music/theme_run" gives "theme_run". A path
		// without a slash comes back whole, because LastIndexOf returns -1 and Remove(0, 0)
		// removes nothing.
		return path.Remove(0, path.LastIndexOf("/") + 1);
	}

	private void	StartMainRun()
	{
		// The theme follows the last chosen location, and other locations leave the current music
		// playing. Each branch skips StartMusic when its track is already current, so running this
		// from both Awake and LevelStart does not restart the track.
		LocationType lt = LocationManager.GetLastChoosedLocation();
		switch (lt)
		{
			case LocationType.Stadion:
				if (MusicPlayer.Instance.CurrentMusic != GAME_THEME2_C)
				{
					MusicPlayer.Instance.StartMusic(GAME_THEME2);
					MusicPlayer.Instance.MusicVolume = 0.46f;
				}
				break;
			case LocationType.Inferno:
				if (MusicPlayer.Instance.CurrentMusic != INFERNO_THEME_C)
				{
					MusicPlayer.Instance.StartMusic(INFERNO_THEME);
					MusicPlayer.Instance.MusicVolume = 0.6f;
				}
				break;
			case LocationType.Sochi:
				if (MusicPlayer.Instance.CurrentMusic != WINTER_THEME_C)
				{
					MusicPlayer.Instance.StartMusic(WINTER_THEME);
					MusicPlayer.Instance.MusicVolume = 0.55f;
				}
				break;
			default:
				return;
		}
	}

	public void	IBackgroundListenerEvent(BackgroundType bgType, BackgroundEvent bgEvent)
	{
		if (bgEvent == BackgroundEvent.Showed)
		{
			// While the mini-game run theme plays, background changes leave the music alone.
			if (MusicPlayer.Instance.CurrentMusic == NameByPath(HERMES_RUN_THEME))
				return;
			switch (bgType)
			{
				case BackgroundType.STADION:
					if (MusicPlayer.Instance.CurrentMusic != GAME_THEME2_C)
					{
						MusicPlayer.Instance.StartMusic(GAME_THEME2);
						MusicPlayer.Instance.MusicVolume = 0.46f;
					}
					break;
				case BackgroundType.INFERNO:
					if (MusicPlayer.Instance.CurrentMusic != INFERNO_THEME_C)
					{
						MusicPlayer.Instance.StartMusic(INFERNO_THEME);
						MusicPlayer.Instance.MusicVolume = 0.6f;
					}
					break;
				case BackgroundType.FROZEN:
					if (MusicPlayer.Instance.CurrentMusic != WINTER_THEME_C)
					{
						MusicPlayer.Instance.StartMusic(WINTER_THEME);
						MusicPlayer.Instance.MusicVolume = 0.55f;
					}
					break;
			}
		}
	}

	private void OnDestroy()
	{
		PlayObjectStorage.RemoveListener(this);
	}

	public void Event(PlayObjectStorageEventType eventType)
	{
		switch (eventType)
		{
			// Only the mini-game location gets a listener, and that one instance is registered
			// with both the battle and the control components.
			case PlayObjectStorageEventType.Initilized:
				bool isHermesLocation = PlayObjectStorage.GetInstance().IsOnLocation("_minigame/BattleGermes");
				if (isHermesLocation)
				{
					GermesListener listener = new GermesListener();
					Cmp_BattleGermesGame.Instance.AddListener(listener);
					Cmp_GermesControl.AddListener(listener);
				}
				break;
		}
	}
	/// <summary>
	/// Each handler sets a fixed track and volume. PreFinalHit only lowers the volume, and Over
	/// brings back the inferno theme on the inferno background.
	/// </summary>
	private class GermesListener : IBattleGermesListener, IGermesListener
	{
		public void GermesEvent(GermesState germesState, object obj)
		{
			switch (germesState)
			{
				case GermesState.CatchFly:
					MusicPlayer.Instance.StartMusic(HERMES_RUN_THEME);
					MusicPlayer.Instance.MusicVolume = 0.46f;
					break;
			}
		}

		public void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data)
		{
			switch (battleEvent)
			{
				case Cmp_BattleGermesGame.BattleEvent.Ready:
					MusicPlayer.Instance.StartMusic(HERMES_THEME);
					MusicPlayer.Instance.MusicVolume = 0.46f;
					break;
				case Cmp_BattleGermesGame.BattleEvent.PreFinalHit:
					// Ducks the music to 0.15 before the final hit, but only on the inferno
					// background.
					if (BackgroundController.Instance.CurrentBG == BackgroundType.INFERNO)
					{
						MusicPlayer.Instance.MusicVolume = 0.15f;
					}
					break;
				case Cmp_BattleGermesGame.BattleEvent.Over:
					if (BackgroundController.Instance.CurrentBG == BackgroundType.INFERNO)
					{
						if (MusicPlayer.Instance.CurrentMusic != INFERNO_THEME_C)
						{
							MusicPlayer.Instance.StartMusic(INFERNO_THEME);
							MusicPlayer.Instance.MusicVolume = 0.6f;
						}
					}
					break;
			}
		}
	}
}
