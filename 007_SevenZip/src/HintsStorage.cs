/*
 * Returns the hint captions for a level pack and level. GetTittles routes pack numbers 1 to 7 to
 * one lookup each. Each lookup lists one or two text lines per level and wraps every line in a
 * TittleInfo with a random value between -1 and 1 and a fixed 8. An unknown pack, or a level
 * without hints, gives null rather than an empty array, so callers must check for null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HintsStorage
{
    /// <summary>
    /// For example, pack 2 with level 2 returns null, because the barriers lookup has no case 2.
    /// </summary>
    public static TittleInfo[] GetTittles(int levelpack, int level)
    {
        switch (levelpack)
        {
            case 1:
                return GetRunnersTittles(level);
            case 2:
                return GetBarriersTittles(level);
            case 3:
                return GetSheepTittles(level);
            case 4:
                return GetLiftersTittles(level);
            case 5:
                return GetRopersTittles(level);
            case 6:
                return GetBullsTittles(level);
            case 7:
                return GetHermesTittles(level);
            default:
                return null;
        }
    }

    /// <summary>
    /// Levels 0 to 9 have hints. A two-line hint comes back as two entries in display order.
    /// </summary>
    private static TittleInfo[] GetRunnersTittles(int level)
    {
        List<TittleInfo> ret = new List<TittleInfo>();
        List<string> mess = new List<string>();

        switch (level)
        {
            case 0:
                mess.Add("Tap to jump");
                break;
            case 1:
                mess.Add("Long tap to");
                mess.Add("hight jump");
                break;
            case 2:
                mess.Add("Tap and hold");
                mess.Add("to glide");
                break;
            case 3:
                mess.Add("Controll jump lenght");
                break;
            case 4:
                mess.Add("While jumping");
                mess.Add("tap again to glide");
                break;
            case 5:
                mess.Add("Springy heads!");
                break;
            case 6:
                mess.Add("Test yourself!");
                break;
            case 7:
                mess.Add("violence is not");
                mess.Add("the only way");
                break;
            case 8:
                mess.Add("Born to fly");
                break;
            case 9:
                mess.Add("Are you really");
                mess.Add("sharp?");
                break;
            default:
                return null;
        }

        // The random value is drawn separately for each line, so the two lines of one hint can get
        // different values.
        foreach (var m in mess)
        {
            ret.Add(new TittleInfo(m, UnityEngine.Random.Range(-1.0f, 1.0f), 8f));
        }

        return ret.ToArray();
    }

    /// <summary>
    /// Only levels 0, 1, 3, 4 and 6 have hints; the gaps return null.
    /// </summary>
    private static TittleInfo[] GetBarriersTittles(int level)
    {
        List<TittleInfo> ret = new List<TittleInfo>();
        List<string> mess = new List<string>();

        switch (level)
        {
            case 0:
                mess.Add("Beware of bariers!");
                break;
            case 1:
                mess.Add("Use the interaction");
                break;
            case 3:
                mess.Add("Control glide width");
                break;
            case 4:
                mess.Add("Try yourself");
                break;
            case 6:
                mess.Add("Think, you're tought?");
                break;
            default:
                return null;
        }

        foreach (var m in mess)
        {
            ret.Add(new TittleInfo(m, UnityEngine.Random.Range(-1.0f, 1.0f), 8f));
        }

        return ret.ToArray();
    }

    /// <summary>
    /// Only level 0 has a hint, split into two lines; every other level returns null.
    /// </summary>
    private static TittleInfo[] GetSheepTittles(int level)
    {
        List<TittleInfo> ret = new List<TittleInfo>();
        List<string> mess = new List<string>();
        
        switch (level)
        {
            case 0:
                mess.Add("Beware!");
                mess.Add("Sheeps are evil!");
                break;
            default:
                return null;
        }

        foreach (var m in mess)
        {
            ret.Add(new TittleInfo(m, UnityEngine.Random.Range(-1.0f, 1.0f), 8f));
        }

        return ret.ToArray();
    }

    /// <summary>
    /// Same shape as the sheep lookup: level 0 gets two lines and any other level gives null.
    /// </summary>
    private static TittleInfo[] GetLiftersTittles(int level)
    {
        List<TittleInfo> ret = new List<TittleInfo>();
        List<string> mess = new List<string>();

        switch (level)
        {
            case 0:
                mess.Add("Beware!");
                mess.Add("Lifters are evil!");
                break;
            default:
                return null;
        }

        foreach (var m in mess)
        {
            ret.Add(new TittleInfo(m, UnityEngine.Random.Range(-1.0f, 1.0f), 8f));
        }

        return ret.ToArray();
    }

    /// <summary>
    /// Level 0 only. The first line is shared with the other pack-intro warnings, and the second
    /// names this pack.
    /// </summary>
    private static TittleInfo[] GetRopersTittles(int level)
    {
        List<TittleInfo> ret = new List<TittleInfo>();
        List<string> mess = new List<string>();

        switch (level)
        {
            case 0:
                mess.Add("Beware!");
                mess.Add("Ropers are evil!");
                break;
            default:
                return null;
        }

        foreach (var m in mess)
        {
            ret.Add(new TittleInfo(m, UnityEngine.Random.Range(-1.0f, 1.0f), 8f));
        }

        return ret.ToArray();
    }

    /// <summary>
    /// Level 0 only; a call for any later level of this pack gets null.
    /// </summary>
    private static TittleInfo[] GetBullsTittles(int level)
    {
        List<TittleInfo> ret = new List<TittleInfo>();
        List<string> mess = new List<string>();

        switch (level)
            {
                case 0:
                    mess.Add("Beware!");
                    mess.Add("Bulls are evil!");
                    break;
                default:
                    return null;
            }

        foreach (var m in mess)
            {
                ret.Add(new TittleInfo(m, UnityEngine.Random.Range(-1.0f, 1.0f), 8f));
            }

        return ret.ToArray();
    }

    /// <summary>
    /// Level 0 only, two lines. Pack 7 in GetTittles reaches this lookup.
    /// </summary>
    private static TittleInfo[] GetHermesTittles(int level)
    {
        List<TittleInfo> ret = new List<TittleInfo>();
        List<string> mess = new List<string>();

        switch (level)
        {
            case 0:
                mess.Add("Beware!");
                mess.Add("Hermes are super-duper evil!");
                break;
            default:
                return null;
        }

        foreach (var m in mess)
        {
            ret.Add(new TittleInfo(m, UnityEngine.Random.Range(-1.0f, 1.0f), 8f));
        }

        return ret.ToArray();
    }
}
