/// <summary>
/// Congratulates the player once on each location unlocked in the main menu.
/// </summary>
public static class MainMenuLocationCongratulations
{
	private const string KEY_PREFIX = "SH_LOCATION_CONGRATULATED_";

	/// <summary>
	/// Shows the popup unless this location was congratulated before.
	/// </summary>
	public static void CheckCongratulations(LocationType location)
	{
		string key = KEY_PREFIX + ((int)location).ToString();
		if (PlayerPrefsWrapper.GetInt(key, 0) != 0)
		{
			return;
		}
		PlayerPrefsWrapper.SetInt(key, 1);
		PlayerPrefsWrapper.Save();
		PopupPaperSoftSimple.BuildSimpleWithTitle("Congratulations!", "The new location" + LocationName(location) + "\nis available for you now.", PopupButtonTamplate.Sweet, null);
	}

	private static string LocationName(LocationType location)
	{
		switch (location)
		{
		case LocationType.Stadion:
			return " Athenes";
		case LocationType.Sochi:
			return " Sochi";
		case LocationType.Inferno:
			return " Hades";
		}
		return string.Empty;
	}
}
