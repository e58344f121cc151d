/*
 * Base for equippable helmet components; each subclass supplies description lines. On the first
 * Initialize the component is enabled, and a typed reference is cached, only if the owning play
 * object matches a mode set in the inspector. isHelmetActivated then guards subclass effects;
 * Deactivate clears it, and OnDestroy goes through Deactivate so subclasses can undo shared
 * settings there.
 */
using UnityEngine;

public abstract class HelmetBase : ComponentBase
{
	[SerializeField]
	protected PlayerMode[] playerModes;

	protected Player player;
	protected PlayerBullRider playerBullRider;
	protected PlayerSheepRider playerSheepRider;
	protected BattleGermes playerBattleGermes;

	protected enum PlayerMode
	{
		PLAYER,
		PLAYER_BULL_RIDER,
		PLAYER_SHEEP_RIDER,
		HERMES_FIGHT
	}
	 
	public abstract string[] GetDescription();

	void Awake()
	{
		// Stays disabled until a mode matches, so subclass Update and FixedUpdate do not run on
		// other play objects.
		enabled = false;
	}

	public override void Initialize (bool firstInit)
	{
		PlayObject playObject = this.playObject;
		// Mode matching runs only on the first initialization; later calls keep the earlier
		// enabled state and references.
		if (firstInit)
		foreach (PlayerMode playerMode in playerModes)
		{
			switch (playerMode)
			{
				case PlayerMode.PLAYER:
				if (playObject is Player)
				{
					enabled = true;
					player = playObject as Player;
				}
				break;
				case PlayerMode.PLAYER_BULL_RIDER:
				if (playObject is PlayerBullRider)
				{
					enabled = true;
					playerBullRider = playObject as PlayerBullRider;
				}
				break;
				case PlayerMode.PLAYER_SHEEP_RIDER:
				if (playObject is PlayerSheepRider)
				{
					enabled = true;
					playerSheepRider = playObject as PlayerSheepRider;
				}
				break;
				case PlayerMode.HERMES_FIGHT:
				if (playObject is BattleGermes)
				{
					enabled = true;
					playerBattleGermes = playObject as BattleGermes;
				}
				break;
				default:
				enabled = false;
				player = null;
				playerBullRider = null;
				playerSheepRider = null;
				break;
			}
		}
		// Set whether or not a mode matched; subclass per-frame code still needs the component
		// enabled to run.
		isHelmetActivated = true;
	}

	protected bool isHelmetActivated;

	public override void	Deactivate ()
	{
		base.Deactivate ();
		isHelmetActivated = false;
	}

	protected virtual void OnDestroy()
	{
		Deactivate ();
	}
}
