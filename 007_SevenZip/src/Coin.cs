/*
 * Pooled coin worth 1, or 5 when isCoinFive is set, which also picks its storage key and sound
 * folder. On first init, Initialize looks up the class-wide sound indices once (−2 means not yet
 * looked up). On every init it stops the body, puts it to sleep and records its start position.
 * OnCollected, called from Cmp_CoinCollision, credits GameInfo and returns the coin to storage. It
 * then emits particles and plays the take sound.
 */
using UnityEngine;

public class Coin : PlayObject
{
    private const string SOUNDS_COIN_TAKE = "Objects/Coin/Take";
    private const string SOUNDS_COIN_TAKE_5 = "Objects/Coin/Take5";

    [SerializeField]
    ParticleSystem pEffect;
    [SerializeField]
    int pEffCount;
    [SerializeField]
    private bool isCoinFive;

    private Transform self;
    private Rigidbody body;
    private Vector3 start;

    private SoundsPlayer player;
    private GameInfo gameInfo;
    private PlayObjectStorage storage;

    private int soundsFolder = -2;
    private int coinsForCollect = 1;

    public override string GetKeyName()
    {
        return isCoinFive ? "_obstacles/Coin5" : "_obstacles/Coin";
    }

    private static int soundCointTake = -2;
    private static int soundCointTake5 = -2;

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            self = PlayTransform;
            body = rigidbody;
            player = SoundsPlayer.Instance;
            gameInfo = GameInfo.GetInstance();
            storage = PlayObjectStorage.GetInstance();

            // The statics are shared by all coins, so whichever coin initializes first looks up
            // both folders.
            if (soundCointTake == -2)
            {
                soundCointTake = player.GetFoldexIndex(SOUNDS_COIN_TAKE);
                soundCointTake5 = player.GetFoldexIndex(SOUNDS_COIN_TAKE_5);
            }

            coinsForCollect = isCoinFive ? 5 : 1;
            soundsFolder = isCoinFive ? soundCointTake5 : soundCointTake;
        }

        body.velocity = Vector3.zero;
        body.Sleep();
        start = self.position;
    }

    public void OnCollected()
    {
        // Inactive coins are skipped, so a coin already returned to storage is not credited again.
        if (!gameObject.active)
        {
            return;
        }

        gameInfo.AddCoin(coinsForCollect);
        gameInfo.AddUsualCoinCollision();
        storage.DeactivatePlayObject(this);
        ParticleEffectManager.EmitParticle(pEffect, pEffCount, self.position);
        player.PlayFolder(ObjectsSourcesStorage.Instance.AudioSourceCoin, soundsFolder, QueueType.NotEnqueueForce);
    }

    public override void Deactivate()
    {
        body.Sleep();
    }
}
