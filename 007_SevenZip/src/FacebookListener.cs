using UnityEngine;

/// <summary>
/// The game's side of the Facebook sign-in: whether the player has asked for it (kept in the settings), whether a
/// session is open, and the invite and post actions that need one. No Facebook SDK is in this build, so a sign-in
/// never goes through: IsLoggedIn stays false and Alarm marks the failed attempt on the Facebook buttons.
/// </summary>
public static class FacebookListener
{
	private const string ENABLED_KEY = "fb_enabled";

	public static bool Enabled
	{
		get { return PlayerPrefsWrapper.GetInt(ENABLED_KEY, 0) > 0; }
		set { PlayerPrefsWrapper.SetInt(ENABLED_KEY, value ? 1 : 0); }
	}

	public static bool IsLoggedIn { get; private set; }

	/// <summary>
	/// Set when a sign-in the player asked for has failed; cleared when Facebook is turned off.
	/// </summary>
	public static bool Alarm { get; private set; }

	/// <summary>
	/// Starts the sign-in when the player has enabled Facebook; does nothing otherwise.
	/// </summary>
	public static void Init()
	{
		if (!Enabled || IsLoggedIn)
			return;
		Debug.Log("FacebookListener: Facebook sign-in is not available in this build");
		Alarm = true;
	}

	/// <summary>
	/// Invites need a session; without one the sign-in is started instead.
	/// </summary>
	public static void PostInvite()
	{
		if (!IsLoggedIn)
			Init();
	}

	public static void PostMessage()
	{
		if (!IsLoggedIn)
			Init();
	}

	public static void TurnOff()
	{
		Enabled = false;
		IsLoggedIn = false;
		Alarm = false;
	}
}
