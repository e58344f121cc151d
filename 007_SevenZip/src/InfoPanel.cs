/*
 * In-game HUD for coins and, in survival mode, elapsed time. Awake records the coin row's scene Y,
 * and Start registers the panel with MainThread and calls Reset. Reset hides the distance readout,
 * shows time only in survival, and places the coin row at that Y or at 0. SetCoin either writes
 * the count at once or sets a target that Update counts toward, and every written value pulses the
 * coin icon. ShowOff and ShowUp restart a curve-driven slide of the distance and coin roots.
 */
using System;
using UnityEngine;

public class InfoPanel : MonoBehaviour, IMainThread
{
    private const int animationCoinsLength = 3000;

    public long LastMillisecond { get; private set; }
    private static InfoPanel instance;

    [SerializeField]
    private exSprite distanceM;
    [SerializeField]
    private exSprite coinSprite;
    [SerializeField]
    private Digit[] coin;
    [SerializeField]
    private Digit[] distance;
    [SerializeField]
    private Digit[] millisecondsDigits;
    [SerializeField]
    private exSprite colon;
    private float normalCoinY;

    private CoinIco coinIcon;
    private float animationTime;
    private int animationCoinsCurrent;
    private int animationCoinsTarget;
    private int animationCoinsStep;
    private bool animationEnabled;

    public static InfoPanel GetInstance()
    {
        return instance;
    }


    /// <summary>
    /// ShowUp sets animT to 0, but animT is then put back to 1. The roots get a single LerpToPos
    /// step, and Update does not continue the slide.
    /// </summary>
    public void LevelStart()
    {
        Reset();
        ShowUp();
        animT = 1;
        LerpToPos();
    }

    public void LevelEnd()
    {

    }

    public void PlayerFinish()
    {
    }

    public void PlayerDeath()
    {
    }

    public void PlayerDeathStart()
    {
    }

    void Start()
    {
        instance = this;
        MainThread.GetInstance().AddListener(this);
        coinIcon = coinSprite.GetComponent<CoinIco>();
        Reset();
    }

    public void Reset()
    {
        bool survival = LevelController.IsSurvival;

        distanceM.enabled = false;

        foreach (Digit d in distance)
        {
            d.Sprite.enabled = false;
        }



        colon.enabled = survival;

        foreach (Digit d in millisecondsDigits)
        {
            d.Sprite.enabled = survival;
        }

        Vector3 pos;
        foreach (Digit digit in coin)
        {
            pos = digit.transform.localPosition;
            // normalCoinY is captured in Awake, which runs before Start, so it already holds the
            // scene value when Reset first runs.
            pos.y = survival ? normalCoinY : 0;
            digit.transform.localPosition = pos;
        }

        pos = coinSprite.transform.localPosition;
        pos.y = survival ? normalCoinY : 0;
        coinSprite.transform.localPosition = pos;

        animationCoinsCurrent = animationCoinsTarget = 0;
        animationEnabled = false;

        SetDistance(0);
        SetCoin(0, false);
        SetTime(0);
    }

    private float animT = 1;
    private bool showOff = false;

    public void SetDistance(int meters)
    {
    }

    public void SetTime(long milliseconds)
    {
        // LastMillisecond keeps the unclamped value, and only the display is capped at 999999.
        // Leading slots are dimmed to alpha 0.3 rather than hidden.
        LastMillisecond = milliseconds;
        if (milliseconds > 999999)
            milliseconds = 999999;

        long remain = milliseconds;
        int i = 0;
        int sz = millisecondsDigits.Length;
        while (remain > 0 && i < sz)
        {
            long cur = remain % 10;
            remain /= 10;
            millisecondsDigits[i].SetBlend(false, 0.3f);
            millisecondsDigits[i].SetNumber((int)cur, false);
            ++i;
        }

        for (; i < sz; ++i)
        {
            millisecondsDigits[i].SetBlend(true, 0.3f);
            millisecondsDigits[i].SetNumber(0, false);
        }
    }

    public void SetCoin(int count, Boolean animated = false)
    {
        // Each call restarts the animation. An animated call first moves the counting start to the
        // previous target and then aims at count, because the += amounts to target = count.
        animationEnabled = animated;
        animationTime = 0;
        if (!animated)
        {
            SetCoinInternal(count);
            animationCoinsCurrent = animationCoinsTarget = count;
        }
        else
        {
            animationCoinsCurrent = animationCoinsTarget;
            animationCoinsTarget += (count - animationCoinsTarget);
        }
    }

    private void SetCoinInternal(int count)
    {
        int _count = count;
        int i = 0;
        int length = coin.Length;

        while (_count > 0 && i < length)
        {
            int digit = _count % 10;
            _count /= 10;

            coin[i].SetBlend(false, 0.3f);
            coin[i].SetNumber(digit, true);

            ++i;
        }

        for (; i < length; ++i)
        {
            // Unused leading coin slots stay visible at 0.3 alpha, unlike the game-over counter,
            // which fades them to 0.
            coin[i].SetBlend(true, 0.3f);
            coin[i].SetNumber(0, true);
        }
        // Every call, including each animation step, restarts the icon's pulse.
        coinIcon.SetBig();
    }

    void Update()
    {
        if (animT < 1)
            LerpToPos();

        if (animationEnabled && animationCoinsCurrent != animationCoinsTarget)
        {
            // A press on pointer 0 skips the count straight to the target.
            if (InputSwitcher.GetPointerDown(0))
            {
                animationCoinsCurrent = animationCoinsTarget;
            }
            else
            {
                // Each step moves toward the target by a tenth of the remaining gap, at least 1,
                // truncated to int. Counting from 0 to 100 shows 10, 19, 27 and so on, and the
                // last steps are 1 each.
                animationCoinsCurrent += (int)(MathUtil.Max(1, MathUtil.Abs(animationCoinsTarget - animationCoinsCurrent)*0.1f) *Mathf.Sign(animationCoinsTarget - animationCoinsCurrent));
            }
            SetCoinInternal(animationCoinsCurrent);
        }
    }

    [SerializeField] private Transform distanceRoot;
    [SerializeField] private AnimationCurve distanceRootAnimation;

    [SerializeField] private Transform coinsRoot;

    void LerpToPos()
    {
        animT += Time.deltaTime;
        // animT advances by real frame time, and Update stops calling this once it reaches 1, so
        // the slide follows about one second of the curve.
        float an = distanceRootAnimation.Evaluate(animT);

        Vector3 pos = distanceRoot.localPosition;
        float y = 0;

        if (showOff)
        {
            // Each frame lerps from the current Y rather than a fixed start, so the move eases
            // toward 5 after ShowOff or 0 after ShowUp. The coin root copies the distance root's
            // whole local position.
            y = MathUtil.Lerp(pos.y, 5, an);
        }
        else
        {
            y = MathUtil.Lerp(pos.y, 0, an);
        }

        pos.y = y;
        distanceRoot.localPosition = pos;
        coinsRoot.localPosition = pos;
    }

    void Awake()
    {
        normalCoinY = coinSprite.transform.localPosition.y;
    }

    public void ShowOff()
    {
        animT = 0;
        showOff = true;
    }

    public void ShowUp()
    {
        animT = 0;
        showOff = false;
    }
}
