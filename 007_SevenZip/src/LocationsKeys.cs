/// <summary>
/// The locations by number, as LocationType numbers them.
/// </summary>
public static class LocationsKeys
{
	public enum LocationEnum
	{
		Inferno = LocationType.Inferno
	}
}
