/// <summary>
/// Client's link to the run's coins, apart so that the client builds before GameInfo does.
/// </summary>
public partial class Client
{
	partial void RunCoins(ref int points)
	{
		points = (int)GameInfo.GetInstance().GetCoin();
	}
}
