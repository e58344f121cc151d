/*
 * Shows and hides the end-of-run screen by switching a set of singleton widgets on or off. Show
 * first copies the resume control's animation curve to the retry, next and leaderboard widgets,
 * then honours the one-shot Block flag, hides everything and branches. Outside survival mode it
 * shows quit, retry, star or tricks panels, the endless-mode button and sound toggles, plus the
 * next button when the run ended well or the next level is already open. In survival mode it shows
 * RSManager instead and saves coin stats. Hide switches all these widgets back off and brings the
 * pause button back.
 */
using Loader;
using UnityEngine;

public static class GameOverMenu
{
    /// <summary>
    /// Only overwritten when the pack read in Show is positive, so a zero or negative pack keeps
    /// the previous value for NextLevelIsOpened.
    /// </summary>
    private static Constants.LevelPack levelPack;

    private static int level;

    public static bool Showed { get; private set; }

    /// <summary>
    /// One-shot suppression: when set, the next Show call clears it and returns without showing
    /// anything.
    /// </summary>
    public static bool Block
    {
        get;
        set;
    }

    /// <summary>
    /// Star count of the last non-survival Show call.
    /// </summary>
    public static int Stars
    {
        get;
        set;
    }

    public static void Show(string text, bool goodEnd = false, int stars = 0)
    {
        var leaderboard = GameOverLeaderboard.GetInstance();
        var curve = InGameResume.GetInstance().Curve;
        GameOverRetryButton.GetInstance().Curve = curve;
        GameOverNextButton.GetInstance().Curve = curve;
        leaderboard.Curve = curve;
        // The curves above are copied before this check, so even a blocked call updates them.
        if (Block)
        {
            Block = false;
            return;
        }

        // Resets every widget and removes its button from the listener before the ones needed are
        // shown again.
        Hide();

        InGamePauseMenu.GetInstance().transform.GetComponent<exSprite>().enabled = true;

        if (!LevelController.IsSurvival)
        {
            InGameQuit.GetInstance().Show();
            GameOverRetryButton.GetInstance().Show(!goodEnd);
            MarketPlace.Instance.Show(GameInfo.GetTotalCoin());

            var _levelPack = -1;
            LevelController.GetLevelPackLevel(out _levelPack, out level);
            if (_levelPack > 0)
            {
                levelPack = (Constants.LevelPack)_levelPack;
            }

            if (goodEnd || NextLevelIsOpened())
            {
                GameOverNextButton.GetInstance().Show();
            }

            // The incoming text is replaced here; 0 or any value outside 1–3 gives the default
            // line, e.g. stars 2 gives "VERY GOOD!".
            switch (stars)
            {
                default:
                    text = "GET UP AND RUN!";
                    break;
                case 1:
                    text = "GOOD!";
                    break;
                case 2:
                    text = "VERY GOOD!";
                    break;
                case 3:
                    text = "EXCELLENT!";
                    break;
            }

            Stars = stars;
            // With stars the coin and star row appear; with none the tricks panel appears instead.
            if (stars > 0)
            {
                GameOverCoins.Instance.Show();
                GameOverStars.Instance.ShowStars(stars, text);
                MarketPlace.Instance.Show(GameInfo.GetTotalCoin());
                MarketPlace.Instance.SetCoin(GameInfo.GetInstance().GetCoin(), true, true);
            }
            else
            {
                GameOverTricks.Instance.Show();
            }

            GameOverSurvival.Instance.Show();

            InGameSound.GetInstance().Show();
            InGameMusic.GetInstance().Show();
        }
        else
        {
            // In survival mode the text argument is not used.
            RSManager.Show();

            GameInfo.GetInstance().SaveCoinsStats();

            InfoPanel.GetInstance().SetCoin(0, false);
            MarketPlace.Instance.Show(GameInfo.GetTotalCoin());
        }

        if (InGamePauseButton.GetInstance() != null)
        {
            InGamePauseButton.GetInstance().Hide();
        }

        Showed = true;

        if (TaskNotificator.Instance != null)
        {            
            TaskNotificator.Instance.ForceHide();
        }
    }

    public static void Hide()
    {
        Showed = false;

        InGamePauseMenu.GetInstance().transform.GetComponent<exSprite>().enabled = false;

        InGameQuit.GetInstance().Hide();

        GameOverRetryButton.GetInstance().Hide();
        GameOverNextButton.GetInstance().Hide();

        GameOverStars.Instance.Hide();
        GameOverToolTip.Instance.Hide();

        GameOverLeaderboard.GetInstance().Hide();

        GameOverCoins.Instance.Hide();

        if (InGamePauseButton.GetInstance() != null)
        {
            InGamePauseButton.GetInstance().Show();
        }

        if (LeaderboardManager.Instance.Showed)
        {
            LeaderboardManager.Instance.SetInterpolatorSpeed();
            LeaderboardManager.Instance.Hide();
        }

        InGameSound.GetInstance().Hide();
        InGameMusic.GetInstance().Hide();

        GameOverSurvival.Instance.Hide();

        GameOverTricks.Instance.Hide();

        MarketPlace.Instance.Hide();

        RSManager.Hide();
    }

    private static bool NextLevelIsOpened()
    {
        // True when the pack's progress is past the current level index, e.g. progress 5 and level
        // 3 gives true, while level -1 always gives false.
        return LevelLoader.Instance.GetLevelPackProgress(levelPack) > level && level >= 0;
    }
}
