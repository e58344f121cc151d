/*
 * Holds the result stars. ShowStars only hides the row and records the count and text. ShowOneStar
 * then reveals each star by index, and when the last index is shown it shows the tooltip after a
 * 1-second delay. A sad star and the tooltip after it slide at a fifth of the normal speed.
 */
using UnityEngine;

public class GameOverStars : MonoBehaviour
{
    private const float NORMAL_SPEED = 3f;

    [SerializeField]
    private GameOverStar[] starsSprites;

    private static GameOverStars instance;

    private int starsCount;

    private string gameOverText;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static GameOverStars Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Gets the stars count.
    /// </summary>
    /// <value>The stars count.</value>
    public int StarsCount
    {
        get
        {
            return starsCount;
        }
    }

    public void ShowStars(int stars, string text)
    {
        Hide();
        // Clamped to the stars available, e.g. 5 requested with 3 sprites gives 3.
        if (stars > starsSprites.Length)
        {
            stars = starsSprites.Length;
        }

        starsCount = stars;
        gameOverText = text;
    }

    public void ShowOneStar(int starIndex, bool happy)
    {
        // Out-of-range indices are ignored.
        if (starIndex < starsSprites.Length)
        {
            // Speed 3 for a happy star, 0.6 for a sad one.
            starsSprites[starIndex].transform.GetComponent<Interpolator>().Speed = happy ? NORMAL_SPEED : NORMAL_SPEED / 5f;
            starsSprites[starIndex].Show(happy);
            if (starIndex == starsSprites.Length - 1)
            {
                GameOverToolTip.Instance.Show(gameOverText, 1f);
                GameOverToolTip.Instance.transform.GetComponent<Interpolator>().Speed = happy ? NORMAL_SPEED : NORMAL_SPEED / 5f;
            }
        }
    }

    public void Hide()
    {
        foreach (var star in starsSprites)
        {
            star.Hide();
        }

        // Hiding also resets the count read through StarsCount.
        starsCount = 0;
    }

    private void Awake()
    {
        instance = this;
    }

}
