/// <summary>
/// Bull-riding player contract with a single call to start flying.
/// </summary>
public interface IPlayerBullRider
{
	void StartFly();
}
