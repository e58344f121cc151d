/*
 * Turns coins gained during a level into task points by comparing the coin total each update with
 * a baseline taken at level start.
 */
using UnityEngine;

public class TaskCollectCoins : TaskPoints
{
    private int coinsOnStart = 0;
	
	public override void LevelStart()
	{
		base.LevelStart();

        coinsOnStart = GameInfo.GetInstance().GetCoin();
    }

	public override void UpdateLogic()
	{
		base.UpdateLogic();

        int coins = GameInfo.GetInstance().GetCoin();
        // If the total dropped, the baseline follows it down, so only later gains count.
        if (coinsOnStart > coins)
        {
            coinsOnStart = coins;
        }
        if (coins > coinsOnStart)
        {
            AddPoints(coins - coinsOnStart);
            coinsOnStart = coins;
        }
	}
}
