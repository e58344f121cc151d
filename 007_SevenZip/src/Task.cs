using System;
using UnityEngine;

public abstract class Task : MonoBehaviour
{
    /// <summary>
    /// Flags let one task accept several player forms, for example 1 | 2 = 3 for plain and
    /// sheep-riding hero.
    /// </summary>
    [Flags]
    public enum PlayerType
    {
        Persey = 1,
        PerseySheepRider = 2,
        PerseyHappySheepRider = 4,
        PerseyBullRider = 8,
        BattleHermes = 16,
        PerseyFall = 32,
        PerseyRevival = 64
    }

    private const string DEFAULT_ID = "?";
    private const string DEFAULT_TITLE = "???";
    private const string DEFAULT_DESCRIPTION = "????";
    private const string PREFS_PREFIX = "sh_task_";

    private string prefsKey = string.Empty;

    [SerializeField]
    private string id = DEFAULT_ID;
    [SerializeField]
    private string description = DEFAULT_DESCRIPTION;
    [SerializeField]
    private int skipCost = 1000;
    [SerializeField]
    private bool inRun = false;
    [SerializeField]
    private IconType iconTypeInUI = IconType.Death;
    [SerializeField]
    private int award = 0;

    private float currentProgress;

    private bool levelStarted;

    public abstract void AddPoints(int points);

    public string ID
    {
        get
        {
            // The id is prefixed with 'o'; saved progress keys depend on this form.
            return 'o' + id;
        }
    }

    public bool InRun
    {
        get
        {
            return inRun;
        }
    }

    public string Description
    {
        get
        {
            return description;
        }
    }

    public int Award
    {
        get
        {
            return award;
        }
    }

    public int SkipCost
    {
        get
        {
            return skipCost;
        }
    }

    public IconType IconTypeInUI
    {
        get
        {
            return iconTypeInUI;
        }
    }

    /// <summary>
    /// Для пропуска задачи.
    /// </summary>
    /// <returns>Хватило ли денег.</returns>
    public bool Skip()
    {
        if (GameInfo.PurchaseForCoin(skipCost))
        {
            // The integer part of Progress counts completions, so skipping adds one and keeps the
            // fraction.
            Progress = Mathf.Floor(Progress) + 1;
            levelStarted = false;
            TaskController.Instance.CheckForAwards();

            if (MarketPlace.Instance != null)
                MarketPlace.Instance.SetCoin(GameInfo.TotalCoin, true, false);

            return true;
        }

        return false;
    }

    public bool CanSkip
    {
        get
        {
            return levelStarted;
        }
    }

    public float Progress
    {
        get
        {
            // Progress is read straight from saved prefs on every access, so each get or set goes
            // to storage.
            return PlayerPrefsWrapper.GetFloat(PrefsKey, 0.0f);
        }
        set
        {
            PlayerPrefsWrapper.SetFloat(PrefsKey, value);
        }
    }

    public float CurrentProgress
    {
        get
        {
            return currentProgress;
        }
        set
        {
            // Если у нас уже легла последняя тухла на его место, то в любом случае меняться не может
			if (currentProgress >= 1.0f)
				return;

			if ((currentProgress = MathUtil.Clamp(value, 0.0f, 1.0f)) >= 1.0f)
			{
				if (TaskNotificator.Instance != null)
					TaskNotificator.Instance.TaskCompleted(this);

				levelStarted = false;
			}
        }
    }

    public virtual void ResetCurrentProgress()
    {
        currentProgress = Progress;
        // Only the fractional part carries into a run, for example saved 2.4 gives 0.4.
        currentProgress -= Mathf.Floor(currentProgress);
    }

    public virtual void LevelStart()
    {
        levelStarted = true;

        ResetCurrentProgress();
    }

    public virtual void LevelEnd()
    {
        // Run-only tasks save only when finished in the run; others save partial progress too.
        if (currentProgress >= 1 || !inRun)
        {
            float newProgress = Mathf.Floor(Progress) + MathUtil.Clamp(currentProgress, 0.0f, 1.0f);

            Progress = newProgress;

            if (currentProgress >= 1)
            {
                // The award is paid only when the new total reaches 2, so a first completion
                // reaching 1.0 pays nothing.
                if (newProgress >= 2)
                {
                    GameInfo.TotalCoin += award;
                }

                AchievementsListener.AddProgress("ACHIEVEMENT_ID_PLACEHOLDER_1", 100 / 30.0);
                AchievementsListener.AddProgress("ACHIEVEMENT_ID_PLACEHOLDER_2", 30.0 / 90.0);
            }
        }
    }

    public virtual void UpdateLogic()
    {  
    }

    protected bool IsAppropriatePlayer(PlayerType type)
    {
        PlayObject player = GameInfo.GetInstance().Player;

        // The plain hero also counts as a rider form while the matching rider flags report true.
        if (player is Player)
            return HasFlag(type, PlayerType.Persey) || HasFlag(type, PlayerType.PerseySheepRider) && PlayerSheepRider.IsPlayerSheepRider || HasFlag(type, PlayerType.PerseyBullRider) && PlayerBullRider.ContinueFlyWithBull;
        else if (player is PlayerSheepRider)
        {
            if (player is PlayerHappySheepRider)
                return HasFlag(type, PlayerType.PerseyHappySheepRider);
            return HasFlag(type, PlayerType.PerseySheepRider);
        }
        else if (player is PlayerBullRider)
            return HasFlag(type, PlayerType.PerseyBullRider);
        else if (player is BattleGermes)
            return HasFlag(type, PlayerType.BattleHermes);
        else if (player is PlayerFall)
            return HasFlag(type, PlayerType.PerseyFall);
        else if (player is PlayerRevivalAnimation)
            return HasFlag(type, PlayerType.PerseyRevival);
        else
            return false;
    }

    private bool HasFlag(PlayerType type, PlayerType flag)
    {
        // Every bit of flag must be set in type, not just any of them.
        return (type & flag) == flag;
    }

    private string PrefsKey
    {
        get
        {
            // The key is built lazily and cached.
            if (prefsKey == string.Empty)
            {
                prefsKey = PREFS_PREFIX + ID;
            }

            return prefsKey;
        }
    }
}
