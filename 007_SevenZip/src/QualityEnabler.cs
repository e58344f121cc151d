/// <summary>
/// Global quality switches, all enabled and with Quality at 0 after ResetSettings. The static field
/// init calls ResetSettings when the type initializes, so these defaults are in place before any
/// property is first read. Calling ResetSettings later restores them.
/// </summary>
public static class QualityEnabler
{
	private static int init = ResetSettings();
	
	//Building
	public static bool EnableBuildings { get; set; }
	
	public static bool EnableTrees { get; set; }
	
	public static bool EnableBackgroundObjects { get; set; }
	
	//Seating
	public static bool EnableSeatingDecoration { get; set; }
	
	public static bool EnableParticles { get; set; }
	
	public static bool EnableNight { get; set; }
		
	public static bool EnableSeatingPlace { get; set; }
	
	public static bool EnableSeatingObjects { get; set; }
	
	public static bool EnableAvatar { get; set; }
	
	public static int Quality { get; set; }
	
	public static int ResetSettings()
	{
		EnableBuildings = true;
		EnableTrees = true;
		EnableBackgroundObjects = true;
		EnableSeatingDecoration = true;
		EnableSeatingPlace = true;
		EnableSeatingObjects = true;
		EnableParticles = true;
		EnableNight = true;
		EnableAvatar = true;

        Quality = 0;

		return 0;
	}
}
