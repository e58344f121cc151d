/*
 * Animates a horizontal bar between two glory rank numbers as the mission star count grows. Show
 * reads the current rank and star total, takes the starting rank from oldRank and labels both ends
 * of the bar. Update runs every frame while shown, moves oldMissions toward the star total and
 * sets the x scale from the progress, then moves on to the next pair of ranks when the upper rank
 * is reached. The public oldRank and oldMissions are read by Show and Update.
 */
using UnityEngine;

public class RSProgress : MonoBehaviour
{
    [SerializeField]
    private TextRenderer lRank;
    [SerializeField]
    private TextRenderer rRank;
    [SerializeField]
    private exSpriteFont rankTitle;

    private bool showed = false;

    public GloryRank oldRank;
    public float oldMissions;

    private GloryRank newRank;
    private GloryRank currentRank;

    private float oldValue;
    private float newValue;
    private float currentValue;
    private float missions;

    private float currentDiff;
    private bool increaseDone = false;


    /// <summary>
    /// Returns the enum value after rank in declaration order; the last value returns itself, and a
    /// value not in the enum is returned unchanged.
    /// </summary>
    GloryRank NextRank(GloryRank rank)
    {
        System.Array array = System.Enum.GetValues(typeof(GloryRank));

        GloryRank result = rank;
        for (int i = 0; i < array.Length; i++)
        {
            if (result == (GloryRank)array.GetValue(i))
            {
                return (GloryRank)(i == array.Length - 1 ? array.GetValue(i) : array.GetValue(i + 1));
            }
        }
        return result;
    }

    public void Show()
    {
        gameObject.SetActiveRecursively(true);
        lRank.gameObject.SetActiveRecursively(true);
        rRank.gameObject.SetActiveRecursively(true);

        currentRank = Glory.CurrentRank;
        rankTitle.text = Glory.CurrentRank.ToString();

        newRank = NextRank(oldRank);

        missions = GameInfo.MissionStars;

        // Ranks are used by their integer values, which are compared directly with the star count.
        currentValue = (int)currentRank;
        oldValue = (int)oldRank;
        newValue = (int)newRank;

        // The gap to fill in this rank step is capped at the next rank; an old rank of 3, a next
        // rank of 5 and 4 stars give a gap of 1.
        currentDiff = MathUtil.Min(missions, newValue) - oldValue;

        lRank.Text = ((int)oldRank).ToString();
        rRank.Text = ((int)newRank).ToString();


        showed = true;
        increaseDone = false;
    }

    public void Hide()
    {
        showed = false;
        lRank.gameObject.SetActiveRecursively(false);
        rRank.gameObject.SetActiveRecursively(false);
        gameObject.SetActiveRecursively(false);
    }

    void Update()
    {
        if (!showed)
            return;

        // A changed star total reruns Show, which recomputes the ranks and the gap.
        if (missions != GameInfo.MissionStars)
        {
            Show();
        }

        // When there is no progress left to add, Update sets increaseDone, runs one more pass and
        // then returns early until Show resets the flag.
        if (missions - oldMissions < 0.01f)
        {
            if (increaseDone)
                return;
            
            increaseDone = true;
        }

        if (currentDiff > 0.01f)
        {
            float tmpMissions = MathUtil.Min(missions, newValue);
            // The scale is the filled share of the gap times the gap's share of the whole step; an
            // old rank of 3, a next rank of 5, 4 stars and oldMissions at 3.5 give (1 - 0.5/1) *
            // (1/2) = 0.25.
            float scale = (1 - (tmpMissions - oldMissions) / currentDiff) * (currentDiff / ((float)newValue - oldValue));
            transform.localScale = new Vector3(scale,1,1);

            // Each step is 1% of what is left, but at least 0.02, and it is then clamped so
            // oldMissions never passes tmpMissions.
            oldMissions += MathUtil.Max((missions - oldMissions) * 0.01f, 0.02f);
            
            if (oldMissions > tmpMissions)
                oldMissions = tmpMissions;

            // Reaching the next rank shifts the pair up by one rank and relabels both ends.
            if (newValue - oldMissions <= 0.01f)
            {
                oldRank = newRank;
                newRank = NextRank(oldRank);
                oldValue = (int)oldRank;
                newValue = (int)newRank;
                currentDiff = MathUtil.Min(missions, newValue) - oldValue;

                lRank.Text =  ((int)oldRank).ToString();
                rRank.Text = ((int)newRank).ToString();
            }
        }
        else
        {
            // With no gap to fill, the bar collapses to zero width.
            transform.localScale = new Vector3(0, 1, 1);
        }
    }
}
