/// <summary>
/// A location download's result by the name LocationManager checks it with.
/// </summary>
public static class LocationError
{
	public const LocationDownloader.Worker.ErrorTypes None = LocationDownloader.Worker.ErrorTypes.OK;
}
