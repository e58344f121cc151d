/// <summary>
/// Game locations indexed from zero, with None as -1; COUNT has the value 100500.
/// </summary>
public enum LocationType
{
	None = -1,
	Stadion = 0,
	Sochi = 1,
	Inferno = 2,
	COUNT = 100500
}
