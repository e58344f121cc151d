/*
 * Represents one creature stacked on the player's head, which SheepocabraOnHeadController places
 * and counts. Start loops the hover animation, whose cycle event replays it while alive. Die plays
 * the death sounds and animation and adds a coin reward at once. With coin emission on,
 * FixedUpdate spawns flying coins after effectDelay and destroys the object after the particle
 * duration; otherwise the end of the death animation destroys it. Each of these removal paths
 * first unregisters the object from the controller.
 */
using UnityEngine;

/// <summary>
/// SheepocabraOnHead.
/// </summary>
public class SheepocabraOnHead : MonoBehaviour, IAnimEventListener
{
    #region consts
    /// <summary>
    /// Анимация смерти амечи.
    /// </summary>
    private const string ANIM_DEAD_POON = "deadPoon";
    private const string ANIM_IN_PERSEY = "inPersey";
    
    //Звуки
    private const string SOUNDS_BONUS_COIN = @"Objects/Coin/TakeSuper";
    
    private const string SOUNDS_SHEEPOCABRA_DEAD = @"Hermes/SheepHide";
    private const string SOUNDS_SHEEPOCABRA_DEAD2 = @"Hermes/SheepShow";
    
    private const string SOUNDS_SHEEPOCABRA_HEAD = @"Objects/Sheepokabra";
    private const string SOUNDS_SHEEPOCABRA_HERO = @"Hero/FallNoDeath";
    #endregion
    
    /// <summary>
    /// Folder indices shared by all instances. The value -2 means not yet resolved, so each lookup
    /// runs until a value is stored.
    /// </summary>
    private static int soundSheepocabraDead = -2;
    private static int soundSheepocabraDead2 = -2;
    
    private static int soundSheepocabraHead = -2;
    private static int soundSheepocabraHero = -2;
    
    /// <summary>
    /// Shared multiplier on coinReward, truncated to int: 50 × 1.5 gives 75, and 50 × 0.33 gives
    /// 16.
    /// </summary>
    public static float coinMultipler = 1;

    /// <summary>
    /// The controller reads this to skip dead members and to reuse a dead member's slot index.
    /// </summary>
    public bool isDead = false;

    private AudioSource audioSource;
    private AudioSource audioSource2;

    public ModelSheme sheepocabraModel;

    public Transform visualTrans;

    [SerializeField]
    private ParticleSystem pEffect;
    [SerializeField]
    private float effectDelay = 0.5f;

    /// <summary>
    /// Time since death, counted only when coins are emitted.
    /// </summary>
    private float dt;

    /// <summary>
    /// Makes EmitCoins run once per object.
    /// </summary>
    private bool startEffect; 

    private bool genCoin;

    /// <summary>
    /// Stack index set by the controller. Start moves the first named model object along its z axis
    /// by 0.02 per step.
    /// </summary>
    public int Shift { get; set; }


    private Camera uiCamera;

    private ParticleSystem coinsEffect;

    [SerializeField]
    private CoinControl coinGermesPrefab;
    [SerializeField]
    private int coinReward = 50;
    [SerializeField]
    private float coinSpeed = 0.08f;
    [SerializeField]
    private float coinRadius = 0.2f;
    
    /// <summary>
    /// On game start (once).
    /// </summary>
    private void Awake()
    {
        isDead = false;
        startEffect = true;
        // Re-enables the visuals, which the end of the death animation turns off.
        visualTrans.gameObject.SetActiveRecursively(true);
        AudioSource[] sources = GetComponents<AudioSource>();
        audioSource = sources[0];
        audioSource2 = sources[1];
        if (soundSheepocabraDead == -2)
            soundSheepocabraDead = 
                SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_SHEEPOCABRA_DEAD);
        if (soundSheepocabraDead2 == -2)
            soundSheepocabraDead2 = 
                SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_SHEEPOCABRA_DEAD2);
        
        if (soundSheepocabraHead == -2)
            soundSheepocabraHead = 
                SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_SHEEPOCABRA_HEAD);
        if (soundSheepocabraHero == -2)
            soundSheepocabraHero = 
                SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_SHEEPOCABRA_HERO);
        // The UI camera is found by tag and used to convert coin start positions.
        uiCamera = GameObject.FindGameObjectWithTag("UI_Camera").camera;
    }

    /// <summary>
    /// On first update.
    /// </summary>
    private void Start()
    {
        sheepocabraModel.AddCycleEvent(ANIM_DEAD_POON, this);
		sheepocabraModel.AddCycleEvent(ANIM_IN_PERSEY, this);
		
		// A member already marked dead before its first update is destroyed instead of starting to
		// hover.
		if (!isDead)
			sheepocabraModel.Play(ANIM_IN_PERSEY);
		else
			forceDie();
		
        Transform t = sheepocabraModel.GetNamedObjects()[0];
        t.Translate(0.0f, 0.0f, Shift * 0.02f);

        dt = 0.0f;
        genCoin = false;
        isDead = false;
    }

    /// <summary>
    /// Does nothing below y 0. Coin count and value come from PropertiesResolverCoins, and each
    /// coin flies to a fixed offset from the info panel.
    /// </summary>
    private void EmitCoins()
    {
        if (transform.position.y < 0)
            return;
        
        for (int i = 0; i < PropertiesResolverCoins.ValueFunGermesCoinsPerTap; i++)
        {            
            CoinControl coin = (CoinControl)Instantiate(coinGermesPrefab);
            if (coin != null)
            {
                coin.targetOffset = InfoPanel.GetInstance().transform.position + 
                                    new Vector3(2.25f, -0.5f);
                coin.fadeCoef = coinSpeed;
                coin.smooth = false;
                coin.coinsToAdd = PropertiesResolverCoins.ValueFunGermesCoinsPerCoin;

                // Converts the world position into UI camera space by removing the offset between
                // the cameras, then lowers it 1.5 units. Example: object at x 12, main camera at
                // 10 and UI camera at 0 give a start x of 2. The start z is 15 less than the
                // panel's.
                Vector3 offset = transform.position;
                offset.x -= Camera.mainCamera.transform.position.x - uiCamera.transform.position.x;
                offset.y -= Camera.mainCamera.transform.position.y - uiCamera.transform.position.y + 1.5f;
                offset.z = InfoPanel.GetInstance().transform.position.z - 15.0f;
                coin.startOffset = offset;

                coin.startVelocity = new Vector3(
                    Random.Range(-1.0f, 1.0f) * coinRadius,
                    Random.Range(-1.0f, 1.0f) * coinRadius);
            }
        }
    }
    #region methods

    /// <summary>
    /// Умереть, улететь.
    /// </summary>
    public void Die(bool coin = true)
    {
        // The reward is added on every call, independent of the flying coins, which appear only
        // when coin is true.
        if (isDead && !sheepocabraModel.IsPlaying(ANIM_DEAD_POON))
            forceDie();
        
        SoundsPlayer.Instance.PlayFolder(
            audioSource, soundSheepocabraDead,
            QueueType.NotEnqueueForce);
        SoundsPlayer.Instance.PlayFolder(
            audioSource2, soundSheepocabraDead2,
            QueueType.NotEnqueueForce);
        
        isDead = true;
        genCoin = coin;
        sheepocabraModel.Play(ANIM_DEAD_POON);

        GameInfo.GetInstance().AddCoin((int)(coinReward * coinMultipler));
    }

    public void forceDie()
    {
        // Unregisters before destroying so the controller stops iterating over this member.
        SheepocabraOnHeadController.Instance.RemoveFromList(this);
        Object.Destroy(gameObject);
    }

    /// <summary>
    /// Runs only after a death with coins. Example: with effectDelay 0.5 and a 2-second effect,
    /// coins fly at 0.5 s and the object is removed at 2.5 s.
    /// </summary>
    private void FixedUpdate()
    {
        if (isDead && genCoin)
        {
            dt += Time.deltaTime;
            if (startEffect && dt >= effectDelay)
            {
                EmitCoins();
                startEffect = false;
            }

            if (dt >= pEffect.duration + effectDelay)
            {
                SheepocabraOnHeadController.Instance.RemoveFromList(this);
                Object.Destroy(gameObject);
                dt = 0.0f;
            }
        }
    }
    #endregion
    
    /// <summary>
    /// Played by the controller when it adds this member.
    /// </summary>
    public void HeadSound()
    {
        SoundsPlayer.Instance.PlayFolder(
            audioSource, soundSheepocabraHead,
            QueueType.NotEnqueueForce);
        SoundsPlayer.Instance.PlayFolder(
            audioSource2, soundSheepocabraHero,
            QueueType.NotEnqueueForce);
    }

    #region IAnimEventListener

    /// <summary>
    /// Обработчик анимации: обычный ключ.
    /// </summary>
    public void AnimEvent(string eventName, ModelSheme mdScheme)
    {
    }

    /// <summary>
    /// Обработчик анимации: событие цикла.
    /// </summary>
    public void AnimCycleEvent(string animName, ModelSheme mdScheme)
    {
        switch (animName)
        {
            case ANIM_DEAD_POON:
                // Hides the visuals at the end of the death animation. Without coins the object is
                // removed right away; with coins FixedUpdate removes it after the effect.
                visualTrans.gameObject.SetActiveRecursively(false);
                if (!genCoin)
                {
                    SheepocabraOnHeadController.Instance.RemoveFromList(this);
                    Object.Destroy(gameObject);
                }
                break;
            case ANIM_IN_PERSEY:
                // Replays the hover animation after each cycle until death.
                if (!isDead)
                {
                    sheepocabraModel.Play(ANIM_IN_PERSEY);
                }
                break;
        }
    }
    #endregion
}
