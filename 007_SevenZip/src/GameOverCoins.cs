/*
 * Drives the coin counters on the game-over screen. Show enables every exPlane under this object
 * and resets the collected count to zero. In a mission it also fills the second row with the
 * mission's coin count, and Hide disables those planes again. Both rows are arrays of Digit,
 * written one decimal digit per slot.
 */
using UnityEngine;

public class GameOverCoins : MonoBehaviour
{
    [SerializeField]
    private Digit[] digits;
    [SerializeField]
    private Digit[] amountDigits;
    [SerializeField]
    private CoinIco coin;

    public static GameOverCoins Instance { get; private set; }
    public bool Showed { get; private set; }

    public void Show()
    {
        var renders = GetComponentsInChildren<exPlane>();
        foreach (exPlane render in renders)
        {
            render.enabled = true;
        }

        Showed = true;
        SetCoins(0);


        if (LevelController.IsMission)
        {
            SetAmountCoins(LevelController.Instance.MissionGenerator.CoinsCount);
        }
    }

    public void Hide()
    {
        var renders = GetComponentsInChildren<exPlane>();
        foreach (exPlane render in renders)
        {
            render.enabled = false;
        }

        Showed = false;
    }

    /// <summary>
    /// digits[0] gets the ones place, and each loop pass peels off the lowest digit. Slots past the
    /// number are faded to alpha 0, so 42 on four slots shows 2 and 4 followed by two invisible
    /// slots.
    /// </summary>
    public void SetCoins(int count)
    {
        int _count = count;
        int i = 0;
        int length = digits.Length;

        while (_count > 0 && i < length)
        {
            int digit = _count % 10;
            _count /= 10;

            digits[i].SetBlend(false, 0.3f);
            digits[i].SetNumber(digit, true);

            ++i;
        }

        // A count of zero or below writes nothing in the loop, so slot 0 gets a visible 0.
        if (i == 0)
        {
            digits[i].SetBlend(false, 0.3f);
            digits[i].SetNumber(0, true);

            i++;
        }

        for (; i < length; ++i)
        {
            digits[i].SetBlend(true, 0f);
            digits[i].SetNumber(0, true);
        }
    }

    /// <summary>
    /// Starts at the slot that lets the number's width end at the array's end. For example, 123 on
    /// five slots writes 3, 2 and 1 into slots 2, 3 and 4, then fades slots 0 and 1.
    /// </summary>
    public void SetAmountCoins(int count)
    {
        int _count = count;
        int i = amountDigits.Length - count.ToString().Length; ;
        int length = amountDigits.Length;

        while (_count > 0 && i < length)
        {
            int digit = _count % 10;
            _count /= 10;

            amountDigits[i].SetBlend(false, 0.3f);
            amountDigits[i].SetNumber(digit, true);

            ++i;
        }

        i = 0;
        for (; i < amountDigits.Length - count.ToString().Length; ++i)
        {
            amountDigits[i].SetBlend(true, 0f);
            amountDigits[i].SetNumber(0, true);
        }
    }


    void Awake()
    {
        Instance = this;
    }
}
