/*
 * Runs what follows a fall. The run's coins fly to the market display, then, if revival is
 * allowed, the save-me menu, countdown and sheep minigame start. StartTransferCoins stores the
 * fall position and ends in EndTransferCoins, whose coroutine waits for the market to close before
 * offering revival or calling resurrectFeedback. Resurrect enables the component for one Update,
 * which counts the revival, spawns lightning and starts WaitRevival to replace the fallen player.
 * MainThread also uses the coin transfer with its own callback when a level is won.
 */
using UnityEngine;
using System.Collections;
using System;

public class PlayerRevival : MonoBehaviour
{
    public float StartSpeed;
    public bool ResurrectEnabled = true;
    public float CameraSpeed = 10f;
    public float PlayerAccel = 10f;
    public float ResurrectTime = 3f;
    public int ResurrectLimit = 100500;
    public float IconOpacity = 0.6f;
    public float MaxDistance = 12000;
    public float PowerCount = 2;
    public float SpeedCount = 600;
    public float PowerDistance = 1.1f;
    public float SpeedRange = 30;

    [SerializeField]
    private Transform Sled;
    private int resurrectCount = 0;
    private bool resurrectEnabledInGame = true;
    RevivalLightningAnim lightning;
    Vector3 playerPos;
    PlayObject playerFall;

    [SerializeField]
    CoinControl coinGermesPrefab;
    int coinsSound = -2;

    [SerializeField]
    ParticleSystem effectInEnd;

    #region Public
    static PlayerRevival instance = null;
    public static PlayerRevival Instance
    {
        get
        {
            if (instance == null)
            {
                // The scene is searched on first access and the result cached. While no
                // PlayerRevival exists, this stays null and the search repeats on the next access.
                instance = (PlayerRevival)FindObjectOfType(typeof(PlayerRevival));
            }
            return instance;
        }
    }

    public int GetResurrectCost()
    {
        float result = 190f;
        // For example, with resurrectCount 0 and a distance of 3000 after the MathUtil.Min step:
        // 190 + 0 + (3000 / 30)^1.1 ≈ 348.5.
        result += Mathf.Pow(resurrectCount, PowerCount) * SpeedCount;

        float distance = MathUtil.Min(GameInfo.GetInstance().GetRun(), MaxDistance);
        result += Mathf.Pow(distance / SpeedRange, PowerDistance);

        // This always rounds up to the next full hundred, even from an exact multiple: 348.5
        // becomes 400, and 400 would become 500. A second revival adds 600, and 948.5 becomes
        // 1000.
        result = ((int)(result / 100f) + 1) * 100f;
        result = MathUtil.Min(result, 255000f);

        // The rounded value is scaled by PropertiesResolverStartMarket.ValueDiscountMultiplier and
        // truncated to int.
        return (int)(result * PropertiesResolverStartMarket.ValueDiscountMultiplier);
    }

    public void Resurrect()
    {
        HelmetPiggyBank.added = false;
        // Enabling the component lets the next Update carry out the revival once.
        enabled = true;

        SacrificeDevilSheepAnim.GetInstance().KickSheep();
        AchievementsListener.AddProgress("ACHIEVEMENT_ID_PLACEHOLDER", 10d);
        RevivalTimer321.Instance.Stop(true);
    }

    public void ResetResurrectCount()
    {
        resurrectCount = 0;
    }
    public int ResurrectCount
    {
        get { return resurrectCount; }
    }

    public bool ResurrectEnabledInGame
    {
        get { return resurrectEnabledInGame; }
        set { resurrectEnabledInGame = value; }
    }

    public Transform SledTransform
    {
        get { return Sled; }
        set { Sled = value; }
    }

	public System.Action resurrectFeedback;

    public bool CanResurrect()
    {
		bool positive = (resurrectCount < ResurrectLimit) && ResurrectEnabled && resurrectEnabledInGame;
		if (!positive)
			Debug.LogError("ALAAAARM! Tell jordan. CanResurrect == false. resurrectCount == " + resurrectCount + " limit = " + ResurrectLimit + " enabled = " + ResurrectEnabled + " enabledInGame = " + resurrectEnabledInGame); 

		return positive;
	}
    #endregion

    void Start()
    {
        // The component starts disabled so Update runs only after Resurrect enables it.
        enabled = false;
    }

    void Update()
    {
        // Each revival raises resurrectCount, which both GetResurrectCost and the limit check in
        // CanResurrect read.
        resurrectCount++;
        PlayerVelocityInfo.Instance.SetLastCoef(StartSpeed / 100f);
        playerFall = GameInfo.GetInstance().Player;
        playerPos = playerFall.transform.position;

        lightning = (RevivalLightningAnim)PlayObjectStorage.GetInstance().CreatePlayObjectByName("revivalLightning", playerPos, Quaternion.identity);
        Vector3 lightStart = playerPos;
        // The first strike starts 15 units left of and 18 above the player and ends 3 left of the
        // sheep's finish position. It is skipped while the player is in a hole.
        lightStart.x -= 15f;
        lightStart.y += 18f;

        Vector3 lightFinish = SacrificeDevilSheepAnim.GetInstance().finishPos;
        lightFinish.x -= 3f;

        if (!Cmp_PlayerFallAnimationPlayer.inHole)
            lightning.StartLighting(lightStart, lightFinish);

        StartCoroutine(WaitRevival());
        Bonus.ForceDeactivate(false);
        BonusX.ResetAllPowerUps();
        // Disabling here limits the revival to one frame per Resurrect call, while WaitRevival
        // carries on as a coroutine.
        enabled = false;
    }

    IEnumerator WaitRevival()
    {
        yield return new WaitForSeconds(0.25f);
        // After a quarter second the fallen player is returned to storage, and the revival
        // animation becomes GameInfo's Player at the same position.
        PlayObjectStorage.GetInstance().DeactivatePlayObject(playerFall);
        PlayerRevivalAnimation revivalAnim =
            (PlayerRevivalAnimation)PlayObjectStorage.GetInstance().CreatePlayObjectByName("_persey/StartRevival", playerPos, Quaternion.identity);

        revivalAnim.Play(playerPos);
        GameInfo.GetInstance().Player = revivalAnim;

        Vector3 defPos = playerPos;
        defPos.x -= 10f;
        // The second strike starts 10 units to the left. In a hole it starts at the fixed height
        // 17, otherwise 17 above the player.
        if (Cmp_PlayerFallAnimationPlayer.inHole)
            defPos.y = 17f;
        else
            defPos.y += 17f;

        lightning = (RevivalLightningAnim)PlayObjectStorage.GetInstance().CreatePlayObjectByName("revivalLightning", playerPos, Quaternion.identity);
        lightning.StartLighting(defPos, playerPos);
        if (!Cmp_PlayerFallAnimationPlayer.inHole)
        {
            RevivalSmokeAnim smoke = (RevivalSmokeAnim)PlayObjectStorage.GetInstance().CreatePlayObjectByName("revivalSmoke", playerPos, Quaternion.identity);
            Vector3 smokePos = playerPos;
            smokePos.y -= 7f;
            smokePos.x -= 0.3f;
            smoke.Play(smokePos);
            playerPos.z += 0.1f;
            playerPos.y -= 0.5f;
            Sled.position = playerPos;
        }
    }

    public void StartTransferCoins(Vector3 playerFallPosition)
    {
        // ContinueResurrect reads this stored value. StartTransferCoinsWithPostDelegate alone does
        // not set it.
        playerFallPositionStored = playerFallPosition;

        if (HelmetPiggyBank.Instance != null)
        {
            HelmetPiggyBank.Instance.Calculate();
        }

        StartTransferCoinsWithPostDelegate(EndTransferCoins);
    }

    private Vector3 playerFallPositionStored;
    public void StartTransferCoinsWithPostDelegate(Action<bool> afterTransferDelegate)
    {
        GameInfo.GetInstance().SaveCoinsStats();
        // TotalCoin is lowered by the objective coins only while UpdateBadges runs and is restored
        // right after.
        GameInfo.TotalCoin -= GameInfo.GetInstance().GetTotalCoinObjectives();
        MarketVisualModel.Instance.UpdateBadges();
        GameInfo.TotalCoin += GameInfo.GetInstance().GetTotalCoinObjectives();

        // The market opens with the total minus objective coins and minus this run's coins.
        // EndTransferCoins later passes the run's coins to MarketPlace.SetCoin.
        int currentTotalCoins = GameInfo.GetTotalCoin() - GameInfo.GetInstance().GetTotalCoinObjectives() - GameInfo.GetInstance().GetCurrentCoinInRun();
        Debug.Log("IN START TRANSFER = " + currentTotalCoins);

        MarketPlace.Instance.Show(currentTotalCoins);
        if (InGamePauseButton.GetInstance())
        {
            InGamePauseButton.GetInstance().Hide();
        }

        // -2 marks the sound as not yet looked up. If the lookup also returns -2, no sound plays
        // and the lookup is retried on the next transfer.
        if (coinsSound == -2)
        {
            coinsSound = SoundsPlayer.Instance.GetFoldexIndex("Objects/Coin/TakeSuper");
        }

        if (GameInfo.GetInstance().GetCoin() > 0)
        {
            if (coinsSound != -2)
            {
                SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Game, coinsSound, QueueType.NotEnqueueForce);
            }

            for (int iter = 0; iter < 5; ++iter)
            {
                CoinControl coin = (CoinControl)Instantiate(coinGermesPrefab);
                if (coin != null)
                {
                    coin.targetTransform = MarketPlace.Instance.transform;
                    coin.targetTransformOffset = -new Vector3(1.8f, 1, 8);
                    coin.fadeCoef = 0.05f;
                    coin.smooth = false;
                    Vector3 offset = InfoPanel.GetInstance().transform.position + new Vector3(2.25f, -0.5f);
                    offset.z = MarketPlace.Instance.transform.position.z - 8.0f;

                    coin.startOffset = offset;
                    coin.endEffect = effectInEnd;
                    // Only the first coin carries the callback, so afterTransferDelegate runs
                    // once, when that coin's animation ends. That coin also gets the sound and a
                    // fixed start velocity.
                    if (iter == 0)
                    {
                        coin.OnEndAnimation += () =>
                        {
                            afterTransferDelegate(true);
                        };
                        coin.soundIndex = coinsSound;
                        coin.startVelocity = new Vector3(0.6f, 0.030000001f);
                    }
                    else
                    {
                        // The other four coins start with x between 0 and 0.6 and y between -0.6
                        // and 0.15.
                        coin.startVelocity = new Vector3(UnityEngine.Random.Range(0f, 2f) * 0.3f, UnityEngine.Random.Range(-2f, 0.5f) * 0.3f);
                    }
                }
            }

            InfoPanel.GetInstance().SetCoin(0, true);
        }
        else
        {
            // With no coins the callback runs at once with false, so EndTransferCoins skips the
            // market coin update.
            afterTransferDelegate(false);
        }
    }

    public void EndTransferCoins(bool isCoinsGreaterZero = true)
    {
        if (isCoinsGreaterZero)
        {
            MarketPlace.Instance.SetCoin(GameInfo.GetInstance().GetCurrentCoinInRun(), true, false);
        }
        StartCoroutine(ContinueResurrect(playerFallPositionStored));
    }

    IEnumerator ContinueResurrect(Vector3 playerFallPosition)
    {
        while (MarketVisualModel.Instance.Showed)
            yield return null;

        // If revival is refused, resurrectFeedback runs instead. When it is not set, only a
        // warning is logged.
        if (PlayerRevival.Instance.CanResurrect())
        {
            SaveMeMenu.GetInstance().ShowMenu();
            RevivalTimer321.Instance.Play();
            PlayObjectStorage.GetInstance().CreatePlayObjectByName("_minigame/SacrificeDevilSheep", playerFallPosition, Quaternion.identity);
            SacrificeDevilSheepAnim.GetInstance().Play();
        }
		else if (resurrectFeedback != null)
		{
			resurrectFeedback();
		}
		else
		{
			Debug.LogWarning("Resurrect feedback action is NULL.");
		}
	}
}
