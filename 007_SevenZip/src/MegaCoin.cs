/*
 * Collectible worth 10 coins. On collection it adds them, records the pickup, returns itself to
 * PlayObjectStorage, emits particles and plays the take sound, plus applause when needApplause is
 * set. Sound folder indices are looked up once and kept in static fields shared by all instances.
 * The static wasReplic flag lets the happy voice line play only while it is false.
 */
using UnityEngine;

public class MegaCoin : PlayObject
{
	public override string GetKeyName()
	{
		// The applause variant is stored under its own storage key.
		if (this.needApplause)
		{
			return "_obstacles/MegaCoinSound";
		}
		return "_obstacles/MegaCoin";
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			this.self = this.PlayTransform;
			this.body = base.rigidbody;
			this.sourceAppl = ObjectsSourcesStorage.Instance.AudioSourceApplause;
			this.player = SoundsPlayer.Instance;
			this.gameInfo = GameInfo.GetInstance();
			this.storage = PlayObjectStorage.GetInstance();
			// -2 marks indices not yet looked up, and the first instance initialized fills all
			// three.
			if (MegaCoin.soundSuperCoinTake == -2)
			{
				MegaCoin.soundSuperCoinTake = SoundsPlayer.Instance.GetFoldexIndex("Objects/Coin/TakeSuper");
				MegaCoin.soundSuperCointAppl = this.player.GetFoldexIndex("Applause");
				MegaCoin.soundHappyFolder = this.player.GetFoldexIndex("Hero/JumpOn/Happy");
			}
		}
		// Each Initialize zeroes velocity and sleeps the body so the coin stays where it was
		// placed; start records that spot.
		this.body.velocity = Vector3.zero;
		this.body.Sleep();
		this.start = this.self.position;
	}

	public void OnCollected()
	{
		this.gameInfo.AddCoin(10);
		this.gameInfo.AddMegaCoinCollision();
		this.storage.DeactivatePlayObject(this);
		ParticleEffectManager.EmitParticle(this.pEffect, this.pEffCount, this.self.position);
		this.player.PlayFolder(ObjectsSourcesStorage.Instance.AudioSourceCoin, MegaCoin.soundSuperCoinTake, QueueType.NotEnqueueForce);
		if (this.needApplause)
		{
			this.player.PlayFolder(this.sourceAppl, MegaCoin.soundSuperCointAppl, QueueType.NotEnqueue);
		}
		// The happy line plays only when the player's current emotion is HAPPY. Setting the flag
		// keeps later coins from repeating it.
		if (!MegaCoin.wasReplic && PlayerEmotionManager.GetCurrentEmotion() == PlayerEmotions.HAPPY)
		{
			MegaCoin.wasReplic = true;
			SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, MegaCoin.soundHappyFolder, QueueType.NotEnqueue);
		}
	}

	public override void Deactivate()
	{
		this.body.Sleep();
	}

	private const string SOUNDS_SUPERCOIN_TAKE = "Objects/Coin/TakeSuper";

	private const string SOUNDS_SUPERCOIN_APPL = "Applause";

	private const string SOUNDS_HERO_HAPPY = "Hero/JumpOn/Happy";

	private static int soundSuperCoinTake = -2;

	private static int soundSuperCointAppl = -2;

	private static int soundHappyFolder = -2;

	[SerializeField]
	private ParticleSystem pEffect;

	[SerializeField]
	private int pEffCount;

	public static bool wasReplic;

	private Transform self;

	private Rigidbody body;

	private Vector3 start;

	private AudioSource sourceTake;

	private AudioSource sourceAppl;

	private SoundsPlayer player;

	private GameInfo gameInfo;

	private PlayObjectStorage storage;

	[SerializeField]
	private bool needApplause;
}
