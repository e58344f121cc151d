/*
 * Shows a three-entry slice of the friends leaderboard around the player, on the result or pause
 * screen, sliding it in and out with an interpolator. Show filters out friends without a run and
 * finds the player's index and the index saved last time. It then picks the window and hands each
 * entry to an RSAvatar, while a second interpolator moves the switcher sprite. SaveCurrentPos
 * stores the index in player prefs so the next Show can mark the change, and InterpolationEnd
 * finishes hiding once the slide-out ends.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using UnityEngine;

public class RSAvatarsManager: MonoBehaviour, IInterpolationListener
{
	// Project instances.
	public static RSAvatarsManager Instance
	{
		get; private set;
	}

	public static RSAvatarsManager PauseInstance
	{
		get; private set;
	}
	
	private const string LAST_POS_NAME = "LastLBPos";
	
	[SerializeField]
	private RSAvatar[] avatars = null;
	[SerializeField]
	private exSprite switcher = null;
	[SerializeField]
	private RSMissionsType type = RSMissionsType.ResultScreen;
	
	private exSpriteBase[] childs = null;
	
	/// <summary>
	/// Player's index in the leaderboard, -1 when unknown; static, so both instances share it.
	/// </summary>
	public static int CurrentPos { get; private set; }
	private int lastPos = 0;
	
	public static int LastSavedPos
	{
		get
		{
			return PlayerPrefsWrapper.GetInt(LAST_POS_NAME, -1);
		}
		set
		{
			PlayerPrefsWrapper.SetInt(LAST_POS_NAME, value);
		}
	}
	
	public void Show()
	{
		List<HighscoreInfo> friends = null;
		if (TimeStorage.FriendsTimes != null)
		{
			friends = new List<HighscoreInfo>(TimeStorage.FriendsTimes);
			// Drops friends with no run time but keeps the player's own entry even without one.
			friends.RemoveAll((item) => item.MillisecondsRunning <= 0L && item != TimeStorage.SelfHighscore);
		}
		
		// With fewer than two entries only the empty state is shown, with the panel at a smaller
		// offset.
		if (friends == null || friends.Count < 2)
		{
			UpdateStartPosition(-0.7f);
			ShowEmpty();
			return;
		}
		UpdateStartPosition();
		
		lastPos = LastSavedPos;
		// No saved index becomes int.MaxValue, so any real index compares as smaller and the first
		// result is marked as a change.
		if (lastPos == -1)
		{
			lastPos = int.MaxValue;
		}

		if (TimeStorage.SelfTime <= 0L)
		{
			CurrentPos = -1;
		}
		else
		{
			CurrentPos = TimeStorage.IndexOfTime(TimeStorage.SelfTime);
		}
		
		// Without a known index the player is treated as last, and lastPos is set equal so no
		// change is marked.
		if (CurrentPos == -1)
		{
			CurrentPos = friends.Count - 1;
			lastPos = friends.Count - 1;
		}
		
		// With more than three entries the window starts at the top when the player is first and
		// ends at the bottom when last, and otherwise centres on the player. With 10 entries and
		// CurrentPos 5 it shows indexes 4, 5 and 6. Two or three entries are all shown.
		if (friends.Count > 3)
		{			
			if (CurrentPos == 0)
			{
				ShowAvatars(0);
			}
			else
			if (CurrentPos == friends.Count - 1)
			{
				ShowAvatars(friends.Count-3);
			}
			else
			{
				ShowAvatars(CurrentPos - 1);
			}
		}
		else
		{
			if (friends.Count < 2)
			{
				ShowEmpty();
				return;
			}
			ShowAvatars(0, friends.Count);
		}
		
		if (switcher != null && childs != null)
		{
			foreach (exSpriteBase item in childs)
			{
				item.enabled = true;
				item.renderer.enabled = true;
			}
		}

		// On the result screen a running slide is not restarted; for other types it always
		// restarts.
		if (type == RSMissionsType.ResultScreen)
		{
			if (interpolator != null && !interpolator.isPlaying)
			{
				interpolator.SetState(InterpolationState.ShowUp);
				interpolator.Play();
			}
		}
		else
		{
			if (interpolator != null)
			{
				interpolator.SetState(InterpolationState.ShowUp);
				interpolator.Play();
			}
		}
	}
	
	/// <summary>
	/// The main interpolator slides out with the Hide state and the switcher plays ShowUp; the
	/// avatars are hidden in InterpolationEnd.
	/// </summary>
	public void Hide()
	{
	    if (interpolatorSwitcher != null)
	    {
	        interpolatorSwitcher.SetState(InterpolationState.ShowUp);
	        interpolatorSwitcher.Play();
	    }
		
		if (interpolator != null)
		{
			interpolator.SetState(InterpolationState.Hide);
			interpolator.Play();
		}
	}
	
	/// <summary>
	/// The next Show compares the player's index against the one stored here.
	/// </summary>
	public void SaveCurrentPos()
	{
		CurrentPos = TimeStorage.IndexOfTime(TimeStorage.SelfTime);
		LastSavedPos = CurrentPos;
	}
	
	private void ShowEmpty()
	{
		foreach (RSAvatar item in avatars)
		{
			item.Hide();
		}
		
		if (switcher != null && childs != null)
		{
			foreach (exSpriteBase item in childs)
			{
				item.enabled = true;
				item.renderer.enabled = true;
			}
		}
		
		if (type == RSMissionsType.ResultScreen)
		{
		    if (interpolator != null && !interpolator.isPlaying)
		    {
		        interpolator.SetState(InterpolationState.ShowUp);
		        interpolator.Play();
		    }
		
		    if (interpolatorSwitcher != null && !interpolatorSwitcher.isPlaying)
		    {
		        interpolatorSwitcher.SetState(InterpolationState.ShowUp);
		        interpolatorSwitcher.Play();
		    }
		}
		else
		{
			if (interpolator != null)
			{
				interpolator.SetState(InterpolationState.ShowUp);
				interpolator.Play();
			}
		
		    if (interpolatorSwitcher != null)
		    {
		        interpolatorSwitcher.SetState(InterpolationState.ShowUp);
		        interpolatorSwitcher.Play();
		    }
		}
	}
	
    private void ShowAvatars(int startPos, int count = 3)
    {
        // Rebuilds the same filtered list as Show so window indexes match; i walks the list and j
        // the avatar slot.
        var list = new List<HighscoreInfo>(TimeStorage.FriendsTimes);
        list.RemoveAll((item) => item.MillisecondsRunning <= 0L && item != TimeStorage.SelfHighscore);
		
        for (int i = startPos, j = 0; i < startPos + count; i++, j++)
        {
			// Rank is index plus one, but an entry without a run, which the filter keeps only for
			// the player, shows a dash.
			int pos = (list[i].MillisecondsRunning > 0L) ? (i + 1) : -1;
			
			if (list[i] == TimeStorage.SelfHighscore)
			{
				// No marker when the player has no time, the index is unchanged, or this is not
				// the result screen. Otherwise a smaller index than last time gives Down and a
				// larger one gives Up: lastPos 5 and CurrentPos 3 give Down.
				DifType type = (TimeStorage.SelfTime == 0L || CurrentPos == lastPos) ? DifType.NoDif : (this.type == RSMissionsType.ResultScreen) ? (CurrentPos < lastPos) ? DifType.Down : DifType.Up : DifType.NoDif;
	            avatars[j].ShowRecord(list[i].Avatar, pos, type);
			}
			else
			{
	            avatars[j].ShowRecord(list[i].Avatar, pos);
			}
        }
		
		if (switcher != null && childs != null)
		{
			foreach (exSpriteBase item in childs)
			{
				item.enabled = true;
				item.renderer.enabled = true;
			}
		}
		
	    if (interpolatorSwitcher != null && !interpolatorSwitcher.isPlaying)
	    {
	        interpolatorSwitcher.SetState(InterpolationState.ShowUp);
	        interpolatorSwitcher.Play();
	    }
    }
	
    /// <summary>
    /// Binary search for the entry whose Score equals int.MaxValue, treating FriendsTimes as sorted
    /// by descending Score. A smaller middle score moves the right bound left, and a larger one
    /// moves the left bound right. It returns -1 for an empty array, when the last score exceeds
    /// the target, when an end index is reached without a match, or on any exception.
    /// </summary>
    private int _SelfIndexBinarySearch()
    {
        HighscoreInfo[] times = TimeStorage.FriendsTimes;
        if (times == null || times.Length == 0)
        {
            return -1;
        }
        
        long searchingTime = int.MaxValue;
        long l = 0, r = times.Length - 1;
        
        if (r == 0) {
            if (times[0].Score == searchingTime)
            {
                return 0;
            }
            return -1;
        }
        
        if (times[l].Score == searchingTime)
        {
            return 0;
        }
        
        if (times[r].Score > searchingTime)
        {
            return -1;
        }
        
        int mid;
        while(true)
        {
            try
            {
                mid = (int)(l + (r - l)/2);
                if (mid == 0 || mid == times.Length - 1)
                {
                    return (times[mid].Score == searchingTime)? mid : -1;
                }
                if (times[mid].Score == searchingTime)
                {
                    return mid;
                } else
                if (times[mid].Score < searchingTime)
                {
                    r = mid;
                }
                else
                {
                    l = mid + 1;
                }
            }
            catch
            {
                return -1;
            }
        }
    }
	
    /// <summary>
    /// Only the main interpolator finishing a Hide hides the avatars and the switcher sprites.
    /// </summary>
    public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
    {
        if (interpolator == this.interpolator && interpolator.GetState() == InterpolationState.Hide)
        {
			foreach (RSAvatar item in avatars)
			{
				item.Hide();
			}
			if (switcher != null && childs != null)
			{
				foreach (exSpriteBase item in childs)
				{
					item.enabled = false;
					item.renderer.enabled = false;
				}
			}
        }
    }

    private Interpolator interpolator;
    private Interpolator interpolatorSwitcher;
	
    /// <summary>
    /// Puts the panel at the camera's left edge plus offset, so cameraWidth 5 and offset 1.5 give x
    /// = -3.5, and makes the interpolator slide in from 5 units further left.
    /// </summary>
    private void UpdateStartPosition(float offset = 1.5f)
    {
        Vector3 pos = transform.localPosition;
        startPosition = transform.localPosition = new Vector3(-UIComponentCamera.cameraWidth + offset, pos.y, pos.z);
        interpolator = GetComponentInChildren<Interpolator>();
        if (interpolator != null)
        {
            interpolator.SetListener(this);
            interpolator.SetFrom(startPosition - new Vector3(5.0f, 0.0f));
            interpolator.SetTo(startPosition);
        }
    }

    private Vector3 startPosition;

    private void Awake()
    {
		switch (type)
		{
		case RSMissionsType.ResultScreen:
            Instance = this;
			break;

		case RSMissionsType.Pause:
            PauseInstance = this;
			break;
		}
        
        CurrentPos = -1;
        
        Vector3 pos = transform.localPosition;
        startPosition = transform.localPosition = new Vector3(-UIComponentCamera.cameraWidth + 1.5f, pos.y, pos.z);
        interpolator = GetComponentInChildren<Interpolator>();
        if (interpolator != null)
        {
            interpolator.SetListener(this);
            interpolator.SetFrom(startPosition - new Vector3(5.0f, 0.0f));
            interpolator.SetTo(startPosition);
        }
        
        // Caches the switcher sprites for showing and hiding; its interpolator moves it 0.3 units
        // right of where it starts.
        if (switcher != null)
        {
            childs = switcher.GetComponentsInChildren<exSpriteBase>();
            interpolatorSwitcher = switcher.GetComponent<Interpolator>();
            if (interpolatorSwitcher == null)
            {
                Debug.Log("CAN\'T FOUND INTERPOLATOR FOR AVATARS ICONS");
            }
            else {
                interpolatorSwitcher.SetFrom(switcher.transform.localPosition);
                interpolatorSwitcher.SetTo(switcher.transform.localPosition + new Vector3(0.3f, 0.0f));
            }
        }
    }
}
