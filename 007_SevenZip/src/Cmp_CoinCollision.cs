/*
 * Forwards each collision of the coin's body to Coin.OnCollected, which ignores inactive coins.
 */
using UnityEngine;

public class Cmp_CoinCollision : ComponentBase
{
    private Coin coin;

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            coin = playObject as Coin;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        coin.OnCollected();
    }
}
