/*
 * HighscoreInfo holds one leaderboard entry's public fields, and TimeComparer orders entries by
 * MillisecondsRunning alone. Null entries sort first; then positive times ascending, then zero,
 * then all negative times, which compare as equal to each other. For example, times 500, 0, 200
 * and -3 sort to 200, 500, 0, -3.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HighscoreInfo
{
    public string Name;
    public int Score;
    public Texture2D Avatar;
    public HighscoreType Type;
    /// <summary>
    /// The only field the comparer reads; its sign picks the group an entry sorts into.
    /// </summary>
    public long MillisecondsRunning;
    public long MillisecondsRunningBest;
    public string userId;
    public string fbId;
    public string gcId;
    public string googleId;
    public int position;
    public string activeHelmet;
    public int coinsReward;
    public int positionInFriends;
    public int positionInGlobal;
}

public class TimeComparer : IComparer<HighscoreInfo>
{
    public int Compare(HighscoreInfo x, HighscoreInfo y)
    {
        if (x == null)
        {
            if (y == null)
            {
                // If x is null and y is null, they're equal. 
                return 0;
            }
            else
            {
                // If y is not null and x is null, x is smaller.
                return -1;
            }
        }
        else
        {
            // If x is not null...
            if (y == null)
            // ...and y is null, x is greater.
            {
                return 1;
            }
            else
            {
                var xTime = x.MillisecondsRunning;
                var yTime = y.MillisecondsRunning;

                // A positive time always sorts before a zero or negative one, whichever side it is
                // on.
                if (xTime > 0)
                {
                    if (yTime > 0)
                    {
                        return xTime.CompareTo(yTime);
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    // Zero sits between the two groups: after any positive time, before any
                    // negative one.
                    if (xTime == 0)
                    {
                        if (yTime > 0)
                        {
                            return 1;
                        }
                        else if (yTime < 0)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }

                    }
                    else
                    {
                        // A negative x ties with another negative and otherwise goes after it.
                        if (yTime < 0)
                        {
                            return 0;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                }
            }
        }
    }
}
