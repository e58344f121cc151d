/*
 * Spawns dropped pickups and moves them until they are collected or leave the screen. CreateBonus
 * first disables shield, magnet or heart when they can't be used, then asks a DropRandomizer for a
 * type; in thief mode it uses the thief randomizer. It builds the pickup through SetBonus and adds
 * it to the tracked list, while a coins batch instead launches flying CoinControl objects through
 * EmitCoins. Update moves each tracked pickup first in the Drop state, riding ahead of the player
 * along yCurve, then in the Fly state drifting back on a sine wave. It drops a pickup from the
 * list once it is past the left screen edge or activated.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DropBonus : MonoBehaviour
{
    #region State

    private enum State
    {
        Drop,
        Fly
    }

    #endregion

    #region DropedBonus

    /// <summary>
    /// Per-pickup motion record. targetY and amplitude set the centre and height of the Fly wave, a
    /// is the wave phase, and startPos is the height the Drop curve is measured from.
    /// </summary>
    private class DropedBonus
    {
        #region Fields

        public Bonus bonus;
        public Transform transform;
        public State state;
        public float targetY;
        public float a;
        public float amplitude;
        public Vector3 startPos;

        #endregion
    }

    #endregion

    #region Fields

    /// <summary>
    /// Set in Awake. The DropRandomizer constructor reads chance fields through it, so this
    /// component must have woken before the first DropRandomizer.Instance access.
    /// </summary>
    private static DropBonus instance = null;

    public float maxBonusAngle;

    [SerializeField]
    private AnimationCurve yCurve;

    public float coinChance;
    public float specialChance;

    // The main camera, used for render 
    private Camera camera;

    private List<DropedBonus> bonuses;

    [SerializeField]
    private CoinControl coinGermesPrefab;

    [SerializeField]
    private ParticleSystem coinsBatchEndEffectPrefab;

    private ParticleSystem coinsBatchEndEffect;

    // The Y boudaries of random coordinates for bonuses
    [SerializeField]
    private float minY = 5;

    [SerializeField]
    private float maxY = 10;

    // Speed of horizontal movement
    [SerializeField]
    private float speed = 2;

    // Amplitude of the  vertical movement 
    [SerializeField]
    private float amplitude = 6;

    // Speed of the backward movement. 
    [SerializeField]
    private float period = 8f;

    // Frequency of the vertical movement, The speed of changing angle of movement 
    [SerializeField]
    private float frequency = 4f;

    [SerializeField]
    private bool velocityDepends = true;

    /// <summary>
    /// Horizontal reach of the Drop phase. A pickup switches to Fly once it is more than
    /// maxDistance - 1 ahead of the player.
    /// </summary>
    [SerializeField]
    private float maxDistance = 17f;

    /// <summary>
    /// Full spread of the random amplitude offset. Each pickup gets amplitude ± randomAmplitude/2,
    /// for example 6 ± 0.5 with the defaults.
    /// </summary>
    [SerializeField]
    private float randomAmplitude = 1.0f;

    public float nothingChance = 0.2f;
    public float magnetChance = 0.2f;
    public float shieldChance = 0.2f;
    public float heartChance = 0.1f;
    public float coinsBatchChance = 0.3f;

    /// <summary>
    /// -2 marks that the sound index has not been looked up yet; EmitCoins looks it up once and
    /// keeps it.
    /// </summary>
    private int coinsBatchSound = -2;

    #endregion

    #region Properties

    public static DropBonus Instance
    {
        get
        {
            return instance;
        }
    }

    #endregion

    #region MonoBehaviour

    void Awake()
    {
        instance = this;

        camera = Camera.mainCamera;
        bonuses = new List<DropedBonus>();

        this.gameObject.AddComponent<DropBonusOnStart>();
    }

    /// <summary>
    /// Forgets the tracked pickups without destroying their objects.
    /// </summary>
    public void Reset()
    {
        bonuses.Clear();
    }

    #endregion

    #region Methods
     
    /// <summary>
    /// Creates the pickup named keyName 3 units above pos and fills the record. It returns false,
    /// leaving the record unchanged, for the special key, an inactive key, or an object that is not
    /// a Bonus. targetY becomes the raised y plus 1.5, replacing any value set earlier.
    /// </summary>
    private bool SetBonus(string keyName, DropedBonus bonus, Vector3 pos)
    {
        if (keyName == "_obstacles/bonusSpecial")
        {
            return false;
        }
        
        pos.y += 3.0f;

        PlayObject po = null;

        if (!PlayObjectStorage.GetInstance().ObjectIsActive(keyName))
        {
            return false;
        }
        po = PlayObjectStorage.GetInstance().CreatePlayObjectByName(keyName, pos, Quaternion.identity, null, true);
        if (!(po is Bonus))
        {
            return false;
        }

        bonus.bonus = po as Bonus;

        bonus.bonus.CanCollect = false; // Player can't pick up it for the first time

        bonus.transform = bonus.bonus.PlayTransform;
        bonus.startPos = pos;
        bonus.targetY = pos.y + 1.5f;
        return true;
    }

    /// <summary>
    /// A bonusType of NOTHING means pick at random; any other value forces that type. The disables
    /// set here are undone only when GetRandomBonus runs, so a forced type leaves them in place
    /// until the next random pick.
    /// </summary>
    public void CreateBonus(Vector3 pos, DropRandomizer.DropBonusType bonusType = DropRandomizer.DropBonusType.NOTHING, bool thiefMode = false)
    {
        DropRandomizer drop = thiefMode ? DropRandomizerThief.Instance : DropRandomizer.Instance;
        
        if (BonusShield.Instance.State == Bonus.States.Activated)
        {
            drop.SetEnableBonus(DropRandomizer.DropBonusType.SHIELD, false);
        }
        if (BonusMagnet.Instance.State == Bonus.States.Activated)
        {
            drop.SetEnableBonus(DropRandomizer.DropBonusType.MAGNET, false);
        }
        FM2_BonusLife life = FM2_PowerUpBase.GetPowerUp<FM2_BonusLife>();
        if (life != null && !life.IsSlotsAvailable())
        {
            drop.SetEnableBonus(DropRandomizer.DropBonusType.HEART, false);
        }

        // targetY and amplitude are randomised here, but SetBonus overwrites targetY when it
        // succeeds.
        DropedBonus db = new DropedBonus();
        db.targetY = UnityEngine.Random.Range(minY, maxY);
        db.a = 0;
        db.amplitude = amplitude + UnityEngine.Random.Range(-randomAmplitude / 2, randomAmplitude / 2);
        DropRandomizer.DropBonusType type = bonusType == DropRandomizer.DropBonusType.NOTHING ? drop.GetRandomBonus(thiefMode) : bonusType;

        // Set when a magnet, shield or heart pickup could not be created, so that a fallback is
        // tried below.
        bool dropThief = false;
        // Type of bonus is chosen
        switch (type)
        {
            case DropRandomizer.DropBonusType.MAGNET:
                if (!SetBonus("_obstacles/bonusMagnet", db, pos))
                {
                    dropThief = true;
                }
                break;

            case DropRandomizer.DropBonusType.SHIELD:
                if (!SetBonus("_obstacles/bonusShield", db, pos))
                {
                    dropThief = true;
                }
                break;

            case DropRandomizer.DropBonusType.HEART:
                if (!SetBonus("_obstacles/bonusHeart", db, pos))
                {
                    dropThief = true;
                }
                break;

            case DropRandomizer.DropBonusType.COIN:
                if (!SetBonus("_obstacles/bonusCoin", db, pos))
                {
                    db = null;
                }
                break;

            case DropRandomizer.DropBonusType.SPECIAL:
                db = null;
                break;

            case DropRandomizer.DropBonusType.COINS_BATCH:
                EmitCoins(pos);
                db = null;
                break;

            default:
                db = null;
                break;
        }

        // Fallback order is a coins batch in thief mode if enabled, otherwise a single coin if
        // enabled, otherwise nothing. In the coin branch db still holds the fresh record, because
        // the failed SetBonus left it unchanged.
        if (dropThief)
        {
            if (thiefMode && drop.GetEnableBonus(DropRandomizer.DropBonusType.COINS_BATCH))
            {
                EmitCoins(pos);
                db = null;
            } 
            else if (drop.GetEnableBonus(DropRandomizer.DropBonusType.COIN))
            {
                if (!SetBonus("_obstacles/bonusCoin", db, pos))
                {
                    db = null;
                }
            }
            else
            {
                db = null;
            }
        }

        if (db != null)
        {
            bonuses.Add(db);
        }
    }

    /// <summary>
    /// Maps pos from the main camera's screen space into the UI camera's world space, so the coins
    /// start where the drop happened on screen.
    /// </summary>
    private void EmitCoins(Vector3 pos)
    {
        pos = UIComponentCamera.Camera.ScreenToWorldPoint(camera.WorldToScreenPoint(pos));

        if (coinsBatchSound == -2)
        {
            coinsBatchSound = SoundsPlayer.Instance.GetFoldexIndex("Objects/Coin/TakeSuper");
        }

        if (coinsBatchEndEffect == null)
        {
            coinsBatchEndEffect = (ParticleSystem)GameObject.Instantiate(coinsBatchEndEffectPrefab);
        }

        // Coins fly to a point offset from the InfoPanel, and they start with a z 1 unit smaller
        // than the panel's.
        Vector3 targetOffset = InfoPanel.GetInstance().transform.position + new Vector3(2.25f, -0.5f);

        // Spawns ValueDropCoinsCountVisual coins, each adding ValueAddCoinsPerCoin, with a small
        // random start velocity that is sideways and upward. Only the first coin carries the
        // sound, so it plays once. All coins share one end-effect instance, created the first time
        // it is needed.
        for (int i = 0; i < PropertiesResolverThief.ValueDropCoinsCountVisual; i++)
        {
            CoinControl coins = (CoinControl)GameObject.Instantiate(coinGermesPrefab);
            if (coins != null)
            {
                coins.targetOffset = targetOffset;
                coins.fadeCoef = 0.05f;
                coins.smooth = false;
                coins.coinsToAdd = PropertiesResolverThief.ValueAddCoinsPerCoin;
                
                Vector3 startPos = pos;
                startPos.z = InfoPanel.GetInstance().transform.position.z - 1.0f;
                coins.startOffset = startPos;      
                coins.startVelocity = new Vector3(UnityEngine.Random.Range(-1.0f, 1.0f) * (float)0.3,
                                                UnityEngine.Random.Range(0f, 1.0f) * (float)0.3, 
                                                0.0f);
                coins.endEffect = coinsBatchEndEffect;
                if (i == 0)
                {
                    coins.soundIndex = coinsBatchSound;
                }
            }
        }
    }

    /// <summary>
    /// Player speed and x default to 0 when there is no player or no rigidbody, so pickups then
    /// move at this.speed * 10 alone.
    /// </summary>
    void Update()
    {
        if (bonuses.Count == 0)
        {
            return;
        }

        PlayObject player = GameInfo.GetInstance().Player;
        float speed = 0;
        float playerX = 0;
        if (player != null)
        {
            playerX = player.PlayTransform.position.x;
        }
        Rigidbody playerRigidbody = player != null ? player.rigidbody : null;
        if (playerRigidbody != null)
        {
            speed = playerRigidbody.velocity.x;
        }

        for (int i = 0; i < bonuses.Count; i++)
        {
            switch (bonuses[i].state)
            {
                case State.Drop:
                    // With the total-magnet property on, drop-phase pickups become collectable and
                    // are snapped onto the player instead of moving.
                    if (PropertiesResolverMagnet.ValueUseTotal)
                    {
                        bonuses[i].bonus.CanCollect = true;
                        if (player != null)
                        {
                            bonuses[i].bonus.PlayTransform.position = player.PlayTransform.position;
                        }
                    }
                    else
                    {
                        Vector3 pos = bonuses[i].transform.position;

                        // Drop phase: x moves at the player speed plus speed*10, which adds 20
                        // units per second with the default. y follows yCurve over the normalised
                        // distance ahead of the player, capped at 1 and scaled by 3. For example,
                        // 8 units ahead with width 16 evaluates the curve at 0.5.
                        float width = maxDistance - 1;
                        pos.x += (speed + this.speed * 10) * Time.deltaTime;
                        pos.y = bonuses[i].startPos.y + yCurve.Evaluate(Mathf.Min(Mathf.Abs(pos.x - playerX) / width, 1.0f)) * 3.0f;
                        bonuses[i].transform.position = pos;
                        // The phase for the later Fly wave grows with the square root of the
                        // distance ratio. At handover, about 16 of 17 units ahead, it is near
                        // π·0.97, so the wave starts close to its zero crossing.
                        bonuses[i].a = (float)Math.PI * Mathf.Sqrt(Mathf.Abs(pos.x - playerX) / maxDistance);

                        if (bonuses[i].transform.position.x > playerX + width)
                        {
                            bonuses[i].state = State.Fly;
                        }
                    }
                    break;

                case State.Fly:
                    bonuses[i].bonus.CanCollect = true;
                    Vector3 pos2 = bonuses[i].transform.position;
                    // Fly phase: the pickup moves at the player speed minus period, so with the
                    // default 8 it drifts backwards relative to the player. It bobs around targetY
                    // by amplitude/2 as a advances at frequency radians per second.
                    pos2.x += (speed - this.period) * Time.deltaTime;
                    pos2.y = bonuses[i].targetY + bonuses[i].amplitude * Mathf.Sin(bonuses[i].a) / 2f;
                    bonuses[i].transform.position = pos2;
                    bonuses[i].a += frequency * Time.deltaTime;
                    break;
            }

            // If the bonus is not visible with an indent of 2 points, remove it
            float x = camera.ViewportToWorldPoint(new Vector3(0, 0, camera.nearClipPlane)).x - 2;
            // Removal also happens once the pickup is activated. Only heart, coin and special
            // objects are destroyed here; the others stay alive. i-- keeps the loop from skipping
            // the element shifted into slot i.
            if (bonuses[i].transform.position.x < x || bonuses[i].bonus.State == Bonus.States.Activated)
            {
                if (bonuses[i].bonus.GetKeyName() == "_obstacles/bonusHeart" ||
                    bonuses[i].bonus.GetKeyName() == "_obstacles/bonusCoin" ||
                    bonuses[i].bonus.GetKeyName() == "_obstacles/bonusSpecial"
                    )
                {
                    bonuses[i].bonus.DestroyThis();
                }

                bonuses.RemoveAt(i);
                i--;
            }
        }
    }

    #endregion
}
