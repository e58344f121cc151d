using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Pointing-hand hint over the market button. A hint plays only when enough days have passed since
/// the market was last opened, the session counter is within its limit, and the new-item count has
/// grown enough since the last commit.
/// </summary>
public class MarketHandButton : MonoBehaviour, IAnimEventListener
{
	#region CONSTANTS

	private const string	PREFS_DAYS			= "mhb_days";		// previous date when market was opened
	private const string	PREFS_SESSIONS		= "mhb_sess";		// number of sessions in which the notification was shown
	private const string	PREFS_BADGE			= "mhb_badge";		// number of new items
	private const string	ANIM_IN				= "in";
	private const string	ANIM_OUT			= "out";
	private const string	ANIM_IDLE			= "tik";			// animation of the hand moving to the button
	private const string	ANIM_RESET			= "reset";

	#endregion

	#region FIELDS

	[SerializeField]
	private int				badgeCountDifferenceStep		= 1;	// Enough to show notification
	[SerializeField]
	private int				daysDifferenceStep				= 1;	// difference in days for which it makes sense to show
	[SerializeField]
	private int				sessionsDifferenceStep			= 3;	// number of sessions for which the notification will not be shown

	private ModelSheme		md;										// hands animation
	private int				idleCount;								// number of animation repeats "tick"
	public System.Action	OnAnimationStart;
	public System.Action	OnAnimationEnd;

	private static int							badgePrevCount;			// the number of new items in the last session
	private static bool							wasShowed;				// was shown this session a notification
	private static Dictionary<string, int>		lr;

	private static MarketHandButton				instance = null;

	#endregion

	#region INITIALIZATION

	public void Initialize()
	{
		if ( md == null )
		{
			md = GetComponent<ModelSheme>();
			if ( md )
			{
				md.AddCycleEvent( ANIM_IN, this );
				md.AddCycleEvent( ANIM_OUT, this );
				md.AddCycleEvent( ANIM_IDLE, this );
				md.Play( ANIM_RESET );
			}
			else
			{
				Debug.LogWarning( "MarketHandButton: no ModelSheme in components." );
			}
		}
		idleCount	= 0;
		instance	= this;
	}

	#endregion

	private void OnDestroy()
	{
		instance = null;
	}

	#region EXTERNAL

	// Call this when you enter the market
	public static void MarketOpened()
	{
		PlayerPrefsWrapper.SetString( PREFS_DAYS, System.DateTime.Now.ToString() );
		StopActiveHand();
	}

	// Update the number of new elements
	public static void BadgeChanged( int badge )
	{
		// Only a drop lowers the baseline, so after items are viewed or removed a later increase
		// of the step is needed again. A rise is left for BadgeDifferenced to detect.
		if ( badge < badgePrevCount )
			badgePrevCount = badge;
		PlayerPrefsWrapper.SetInt( PREFS_BADGE, badge );
	}

	#endregion

	#region DIFFERENCING

	private static bool SessionsDifferenced()
	{
		int sessionCount = PlayerPrefsWrapper.GetInt( PREFS_SESSIONS, 0 );
		// With no live instance the limit is 0, so only a stored count of 0 passes.
		return sessionCount <= ( !instance ? 0 : instance.sessionsDifferenceStep );
	}

	private static bool DaysDifferenced()
	{
		DateTime today			= DateTime.Now;
		// A missing key falls back to DateTime.MinValue, which gives a huge day difference, so a
		// market that was never opened always counts as old enough.
		string dtString			= PlayerPrefsWrapper.GetString( PREFS_DAYS, DateTime.MinValue.ToString() );
		DateTime recordedDate	= new DateTime();
		if ( !DateTime.TryParse( dtString, out recordedDate ) )
			recordedDate		= DateTime.MinValue;
		// Whole days by truncation. 23 hours after opening gives 0, so a step of 1 is not reached
		// yet.
		int difference			= (int)( today - recordedDate ).TotalDays;
		return instance ? difference >= instance.daysDifferenceStep : false;
	}

	// compare the number of new items
	private static bool BadgeDifferenced()
	{
		int badgeCount = PlayerPrefsWrapper.GetInt( PREFS_BADGE, 0 );
		// With baseline 2, stored 3 and step 1, this passes. CommitBadge then sets the baseline to
		// 3, so the same items never trigger the hint twice.
		return instance ? badgeCount - badgePrevCount >= instance.badgeCountDifferenceStep : false;
	}

	// set new number of items
	private static void CommitBadge()
	{
		badgePrevCount = PlayerPrefsWrapper.GetInt( PREFS_BADGE, 0 );
	}

	#endregion

	#region COMMANDS

	private bool CanPlay()
	{
		// A step of 0 turns that limit off.
		return ( daysDifferenceStep == 0 ? true : DaysDifferenced() )
				&& ( sessionsDifferenceStep == 0 ? true : SessionsDifferenced() );
	}

	public bool PlayHand( bool skipBadgeDifference = false, int count = 2 )
	{
		if ( md == null )
		{
			Debug.LogWarning( "MarketHandButton: no ModelSheme in PlayHand()" );
			StopHand();
			return false;
		}
		if ( !CanPlay() )
			return false;

		// When the badge check is skipped, the baseline and the session counter are left
		// untouched.
		if ( !skipBadgeDifference )
		{
			if ( !BadgeDifferenced() )
				return false;

			CommitBadge();

			// The static flag lets the stored session counter rise at most once per app run,
			// however many times the hint plays.
			if ( !wasShowed )
			{
				int sessionCount = PlayerPrefsWrapper.GetInt( PREFS_SESSIONS, 0 );
				++sessionCount;
				PlayerPrefsWrapper.SetInt( PREFS_SESSIONS, sessionCount );
				wasShowed = true;
			}
		}

		// The object stays inactive between plays. StopHand deactivates it.
		gameObject.SetActiveRecursively( true );
		md.Play( ANIM_IN );
		// This is the number of idle loops after "in", and it is counted down in AnimCycleEvent.
		idleCount = count;
		if ( OnAnimationStart != null )
			OnAnimationStart();
		return true;
	}

	public void StopHand()
	{
		idleCount = 0;
		gameObject.SetActiveRecursively( false );
		if ( OnAnimationEnd != null )
			OnAnimationEnd();
	}
	
	public void AnimEvent( string eventName, ModelSheme mdScheme )
	{
	}

	// Called at the end of the animation
	public void AnimCycleEvent( string animName, ModelSheme mdScheme )
	{
		switch ( animName )
		{
			case ANIM_IN:
				if ( !md )
				{
					StopHand();
					break;
				}
				md.Play( ANIM_IDLE );
				break;
			case ANIM_OUT:
				StopHand();
				break;
			case ANIM_IDLE:
				// A count of 0 or 1 still plays one idle loop before "out".
				--idleCount;
				if ( idleCount > 0 && md )
					md.Play( ANIM_IDLE );
				else
					md.Play( ANIM_OUT );
				break;
		}
	}

	public static bool PlayActiveHand( bool skipBadgeDifference = false, int count = 4 )
	{
		if ( instance )
			return instance.PlayHand( skipBadgeDifference, count );
		return false;
	}

	public static void StopActiveHand()
	{
		if ( instance )
			instance.StopHand();
	}

	#endregion
}
