using UnityEngine;

/// <summary>
/// The shade laid over the main menu while a panel (shop, info, leaderboard, dialog) is open in
/// front of it. It only draws; it does not take touches.
/// </summary>
public class MainMenuToner : MonoBehaviour
{
	private static MainMenuToner instane;

	private bool shown;

	/// <summary>
	/// Null outside the main menu.
	/// </summary>
	public static MainMenuToner Instane
	{
		get { return instane; }
	}

	public bool Enabled
	{
		get { return shown; }
		set
		{
			shown = value;
			foreach (Renderer item in GetComponentsInChildren<Renderer>())
			{
				item.enabled = value;
			}
		}
	}

	private void Awake()
	{
		instane = this;
		Enabled = false;
	}

	private void OnDestroy()
	{
		if (instane == this)
		{
			instane = null;
		}
	}
}
