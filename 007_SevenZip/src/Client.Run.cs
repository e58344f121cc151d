/// <summary>
/// Client's link to the played location and the run's coins, apart so that the client builds before they do.
/// </summary>
public partial class Client
{
	partial void CurrentRun(ref LocationType location, ref int points)
	{
		location = LocationManager.GetPreloadedLocation();
		points = (int)GameInfo.GetInstance().GetCoin();
	}
}
