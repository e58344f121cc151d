using UnityEngine;

/// <summary>
/// Grants lava perks while worn. Initialize copies inspector switches into static flags that other
/// code reads through the static properties, and subscribes to lava dust events from a Player or
/// sheep rider. Coming up from under lava, or a call to Accelerate, starts a countdown, and Update
/// eases a shared extra player speed toward additionalSpeed while it runs and back toward 0 after.
/// OnDestroy clears every flag and the speed and unsubscribes.
/// </summary>
public class HelmetInferno : HelmetBase, ILavaDustState
{
	[SerializeField]
	private bool protectionFromLava = true;

	[SerializeField]
	private bool accelerationFromLava = true;

	[SerializeField]
	private bool stars2x = true;

	[SerializeField]
	private bool enrageHades = true;

	[SerializeField]
	private	string[] description;

	private static bool protectionFromLavaStatic = false;

	private static bool accelerationFromLavaStatic = false;

	private static bool stars2xStatic = false;

	private static bool enrageHadesStatic = false;

	/// <summary>
	/// Static countdown in seconds shared by all instances; a positive value means acceleration is
	/// running.
	/// </summary>
	private static float time = 0;

	public static bool ProtectionFromLava 
	{
		get{
			return protectionFromLavaStatic;
		}
	}

	public static bool AccelerationFromLava 
	{
		get{
			return accelerationFromLavaStatic;
		}
	}
	public static bool Stars2x
	{
		get{
			return stars2xStatic;
		}
	}
	public static bool EnrageHades
	{
		get{
			return enrageHadesStatic;
		}
	}

	public static bool IsAccelerate
	{
		get
		{
			return time > 0;
		}
	}

	[SerializeField]
	private float additionalSpeed = 10;

	[SerializeField]
	private float accelerationDuration = 5;

	/// <summary>
	/// Only UnderUp restarts the countdown, and it resets to the full duration instead of adding to
	/// it.
	/// </summary>
	void ILavaDustState.Event (LavaDustState state)
	{
		if (state == LavaDustState.UnderUp)
		{
			if (accelerationFromLavaStatic)
			{
				time = accelerationDuration;
			}
		}
	}

	#region implemented abstract members of HelmetBase

	public override string[] GetDescription ()
	{
		return description;
	}

	private Player		pl;
	private PlayerSheepRider pls;

	public override void Initialize (bool firstInit)
	{
		if (firstInit)
		{
			time = 0;
			// Subscribes only on first initialization; pl or pls records which owner to
			// unsubscribe from in OnDestroy.
			PlayObject playObject = this.playObject;
			if (playObject is Player)
			{
				(pl = (playObject as Player)).AddLavaStateListener (this);
			}
			else if (playObject is PlayerSheepRider)
			{
				(pls = (playObject as PlayerSheepRider)).AddLavaStateListener (this);
			}
		}
		base.Initialize (firstInit);
		// Overwritten on every Initialize, so with several instances the last one initialized
		// decides the flags.
		protectionFromLavaStatic = protectionFromLava;
		accelerationFromLavaStatic = accelerationFromLava;
		stars2xStatic = stars2x;
		enrageHadesStatic = enrageHades;
		PlayerVelocityInfo.HelmetAdditionalSpeed = 0;
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		protectionFromLavaStatic = false;
		accelerationFromLavaStatic = false;
		stars2xStatic = false;
		enrageHadesStatic = false;
		PlayerVelocityInfo.HelmetAdditionalSpeed = 0;
		if (pl != null)
		{
			pl.DeleteLavaStateListener (this);
		}
		if (pls != null)
		{
			pls.DeleteLavaStateListener (this);
		}
	}

	public void Accelerate()
	{
		if (accelerationFromLavaStatic)
		{
			time = accelerationDuration;
		}
	}

	void Update ()
	{
		if (accelerationFromLavaStatic)
		{
			float deltaTime = Time.deltaTime;
			// The countdown drops inside the condition every frame while acceleration is allowed,
			// going below zero until reset; the target is additionalSpeed while it is positive, so
			// the default gives 10 for 5 seconds.
			PlayerVelocityInfo.HelmetAdditionalSpeed = MathUtil.Lerp (PlayerVelocityInfo.HelmetAdditionalSpeed, (time -= deltaTime) > 0 ? additionalSpeed : 0, deltaTime * 3);
		}
	}
	#endregion
}
