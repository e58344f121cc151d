/*
 * Static coordinator for the results screen, tracking its stage in CurState. Show opens the result
 * panel; when that panel's hide animation ends, ShowAfterResults brings in the buttons and tooltip
 * in the missions stage. AfterFirstDelay, SwitchState, SideButtonClick and MissionAnimationEnd
 * then move between missions and leaderboard. The side button is removed from BoxButtonListener
 * before transitions and added back when a delay or mission animation ends, and Hide resets
 * everything.
 */
using UnityEngine;

public static class RSManager
{
    #region Constants
    /// <summary>
    /// PlayerPrefsWrapper keys; changing them makes previously stored values unreadable.
    /// </summary>
    public const string NEED_SHOW_FREE_COINS = "ndshwfc";
	
	private const string NEED_SHOW_EVENT_HELMETS = "ndshwfcEvnthLmts";
	private const string NEED_SHOW_EVENT_HELMETS_NAME = "ndshwfcEvnthLmtsnm";
    #endregion

    #region Fields
    public static ResultScreenState CurState { get; set; }
    /// <summary>
    /// True between ShowAfterResults and the next Show or Hide.
    /// </summary>
    private static bool isShowedAfterResults;
    #endregion
    #region Methods

    /// <summary>
    /// Runs on first use of the class. The five buttons take InGameResume's curve only if the quit
    /// button already exists, and CurState starts at Hide.
    /// </summary>
    static RSManager()
    {
        if (RSQuitButton.GetInstance() != null)
        {
            AnimationCurve curve;
		    curve = InGameResume.GetInstance().Curve;
            RSMarketButton.GetInstance().Curve = curve;
            RSMusicButton.GetInstance().Curve = curve;
            RSSoundButton.GetInstance().Curve = curve;
            RSReplayButton.GetInstance().Curve = curve;
            RSQuitButton.GetInstance().Curve = curve;
        }

        CurState = ResultScreenState.Hide;
    }

    public static bool IsShowedAfterResults
    {
        get
        {
            return isShowedAfterResults;
        }
    }

    public static void Show()
    {
        CurState = ResultScreenState.ShowResultScreen;
        isShowedAfterResults = false;
        RSGameResult.Instance.Show();
    }

    public static void ShowAfterResults()
    {
        isShowedAfterResults = true;
        // Copies the curve again when it differs, so the buttons get it even if the static
        // constructor found no quit button.
        if (RSQuitButton.GetInstance().Curve != InGameResume.GetInstance().Curve)
        {
            AnimationCurve curve;
			curve = InGameResume.GetInstance().Curve;
            RSMarketButton.GetInstance().Curve = curve;
            RSMusicButton.GetInstance().Curve = curve;
            RSSoundButton.GetInstance().Curve = curve;
            RSReplayButton.GetInstance().Curve = curve;
            RSQuitButton.GetInstance().Curve = curve;
        }
        RSReplayButton.GetInstance().Show(true);
        RSQuitButton.GetInstance().Show();
        RSSoundButton.GetInstance().Show();
        RSMusicButton.GetInstance().Show();
        RSMarketButton.GetInstance().Show(true);
        RSTooltip.Instance.Show();
        CurState = ResultScreenState.ShowMissions;
        DeactivateSideButton();
    }

    public static void Hide()
    {
        isShowedAfterResults = false;
        // Avatar positions are saved only when leaving a visible state, so a second Hide does not
        // overwrite them.
        if (CurState != ResultScreenState.Hide)
        {
            RSAvatarsManager.Instance.SaveCurrentPos();
        }
        CurState = ResultScreenState.Hide;
        RSMissionIconManager.Instance.HideAll();
        RSTooltip.Instance.ForceHide();
        RSReplayButton.GetInstance().Hide();
        RSQuitButton.GetInstance().Hide();
        RSAvatarsManager.Instance.Hide();
        RSSoundButton.GetInstance().Hide();
        RSMusicButton.GetInstance().Hide();
        RSMarketButton.GetInstance().Hide();
        DeactivateSideButton();
    }

    /// <summary>
    /// The side button is removed first and comes back only through ActivateSideButton callers.
    /// CurState is written after the branch, so Hide's own assignment is repeated.
    /// </summary>
    public static void SwitchState(ResultScreenState state)
    {
        DeactivateSideButton();
        switch (state)
        {
            case ResultScreenState.ShowMissions:
                LeaderboardManager.Instance.Hide();
                RSTooltip.Instance.Show();
                break;
            case ResultScreenState.ShowLeaderBoard:
                RSTooltip.Instance.HideAndShowLeaderboard();
                RSAvatarsManager.Instance.Hide();
                break;
            case ResultScreenState.Hide:
                Hide();
                break;
        }
        CurState = state;
    }

    /// <summary>
    /// Called when the mission animation finishes. True settles on missions with avatars; false
    /// settles on the leaderboard, opening it only if RSMain is active and it is not already
    /// showing.
    /// </summary>
    public static void MissionAnimationEnd(bool showed)
    {
        ActivateSideButton();
        if (showed)
        {
            CurState = ResultScreenState.ShowMissions;
            RSAvatarsManager.Instance.Show();
        }
        else
        {
            if (RSMain.Active && !LeaderboardManager.Instance.Showed)
            {
                LeaderboardManager.Instance.Show();
            }

            CurState = ResultScreenState.ShowLeaderBoard;
        }
    }
	
	/// <summary>
	/// Persists a request that AfterFirstDelay reads; it opens the helmet market page at this
	/// outfit and then clears the flag.
	/// </summary>
	public static void NeedShowEventHelmets(string outfitName)
	{
		PlayerPrefsWrapper.SetInt(NEED_SHOW_EVENT_HELMETS, 1);
		PlayerPrefsWrapper.SetString(NEED_SHOW_EVENT_HELMETS_NAME, outfitName);
	}
	
	private static void EventHelmetsShowed()
	{
		PlayerPrefsWrapper.SetInt(NEED_SHOW_EVENT_HELMETS, 0);
	}
	
	private static bool IsNeedShowEventHelmets()
	{
		return PlayerPrefsWrapper.GetInt(NEED_SHOW_EVENT_HELMETS, 0) > 0;
	}

    private static string ShowedEventOutfitName()
    {
        return PlayerPrefsWrapper.GetString(NEED_SHOW_EVENT_HELMETS_NAME, string.Empty);
    }

    public static void AfterFirstDelay()
    {
        ActivateSideButton();
        SwitchState(ResultScreenState.ShowLeaderBoard);
		
		// Any stored value of 0 or more is treated as -1, and the change is not written back. Only
		// a stored -2 opens the market; a stored 3, for example, becomes -1 and does nothing.
		int freeCoinsState = PlayerPrefsWrapper.GetInt(NEED_SHOW_FREE_COINS, -1);
		
		if (freeCoinsState > -1)
		{
			freeCoinsState = -1;
		}
		{
			// Nothing here runs when the market model is missing or already showing.
			if (MarketVisualModel.Instance != null)
			{
				if (!MarketVisualModel.Instance.Showed)
				{
					bool eventShow = IsNeedShowEventHelmets();
					// Either trigger slides the results screen away and marks the market as shown;
					// the helmet page opens only for the event request, which is then cleared.
					if (freeCoinsState == -2 || eventShow)
					{
						RSMain.Active = false;
						MarketVisualModel.Instance.Showed = true;
					}
					
					if (eventShow)
					{
						MarketVisualModel.Instance.Page = 
							MarketVisualModel.PageOpened.HELMET;
						
						MarketGUI_Page_Helmets.ShowNamed(ShowedEventOutfitName());
						EventHelmetsShowed();
					}
				}
			}
		}
        MarketPlace.marketHandCanVisible = true;
    }

    /// <summary>
    /// Toggles between leaderboard and missions; from any other state nothing switches and the side
    /// button stays removed. The analytics event is sent on a switch to missions only while
    /// FlurryManager.MissionsRS is set, and sending clears that flag.
    /// </summary>
    public static void SideButtonClick()
    {
        DeactivateSideButton();
        ResultScreenState state = ResultScreenState.Hide;
        switch (RSManager.CurState)
        {
            case ResultScreenState.ShowLeaderBoard:
                state = ResultScreenState.ShowMissions;
			if (FlurryManager.MissionsRS)
            {
                Flurry.Send("missions_lose", null);
                FlurryManager.MissionsRS = false;
            }
                break;
            case ResultScreenState.ShowMissions:
                state = ResultScreenState.ShowLeaderBoard;
                break;
        }

        if (state != ResultScreenState.Hide)
        {
            SwitchState(state);
        }
    }

    public static void ActivateSideButton()
    {
        BoxButtonListener.GetInstance().AddButton(RSSideButton.Instance, 1);
    }

    private static void DeactivateSideButton()
    {
        BoxButtonListener.GetInstance().RemoveButton(RSSideButton.Instance);
    }
    #endregion
}
