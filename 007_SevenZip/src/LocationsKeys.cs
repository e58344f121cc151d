/// <summary>
/// The locations by number, as LocationType numbers them.
/// </summary>
public static class LocationsKeys
{
	public enum LocationEnum
	{
		Stadion = LocationType.Stadion,
		Sochi = LocationType.Sochi,
		Inferno = LocationType.Inferno
	}
}
