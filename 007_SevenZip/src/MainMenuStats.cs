/*
 * Keeps main-menu state in static members for the life of the app. Both level-pack indexes start
 * at -1 until set, and the play button sets LastLevelPack to 0 before it opens a level.
 */
using UnityEngine;

public static class MainMenuStats
{
    static int lastLevelPack = -1;
    static int newLevelPack = -1;

    public static bool MainComics { get; set; }
    public static int LastLevelPack
    {
        get { return lastLevelPack; }
        set { lastLevelPack = value; }
    }
    public static int NewLevelPack
    {
        get { return newLevelPack; }
        set { newLevelPack = value; }
    }
    public static LoadingScene SceneToLoad { get; set; }
    public static bool NeediCloud { get; set; }
    public static bool FirstStart { get; set; }
    public static bool DailyRewardsInit { get; set; }
}
