/*
 * Runs the daily login reward. DailyRewards.Check compares the last claim date with the server
 * date to pick a day from 1 to 5, and DRTooltip shows one DRDayPlate per day: earlier days open,
 * the current one highlighted, later ones closed. DRGetButton is placed over the current plate.
 * Clicking it locks BoxButtonListener and plays the current plate's bag animation. When the last
 * bag reports its cycle, GiveReward unlocks input, hides the tooltip and grants coins or an
 * outfit. The day lives in one static field shared by every step, so Check has to set it before
 * PlayAnimation or GetIcon use it as an index.
 */
using UnityEngine;
using System;

public class DRDayPlate : MonoBehaviour, IAnimEventListener
{
	#region Const
	
	private const string CLOSE_ANIMATION = "close";
	public  const string OPEN_ANIMATION  = "open";
	private const string PLAY_ANIMATION  = "animOpen";
	
	private const string EVENT_NEXT_NAME = "next";
	
	#endregion
	
	[SerializeField]
	private exSprite plate;
	
	[SerializeField]
	private exSprite complete;
	
	[SerializeField]
	private exSprite head;
	
	[SerializeField]
	private exSprite blueBorder;
	
	[SerializeField]
	private exSprite greenBorder;
	
	[SerializeField]
	private bool start;
	
	[SerializeField]
	private int number;
	
	// Field
	
	[SerializeField]
	private ModelSheme[] bags;

    /// <summary>
    /// Components are given on the 0–255 scale and divided by 255 because Color takes 0–1; green
    /// tints past and future plates, blue the current day's plate.
    /// </summary>
    private readonly Color GREEN_PLATE = new Color(191.0f / 255, 178.0f / 255, 88.0f / 255);
    private readonly Color BLUE_PLATE = new Color(92.0f / 255, 216.0f / 255, 209.0f / 255);
	
	// Caching
	private Transform _selfTransform;
	
	private Transform SelfTransfom
	{
		get
		{
			if(_selfTransform == null)
			{
				_selfTransform = transform;
			}
			
			return _selfTransform;
		}
	}
	
	public int Number
	{
		get
		{
			return number;
		}
	}
	
	public void Show(DailyRewardBagState state)
	{
		// Enabling every child sprite here also enables the complete sprites; the second switch
		// below turns them off again for Animate and Close, so these steps must stay in this
		// order.
		SetExVisible(true);
		SetBagVisible(true);
		
		switch(state)
		{
		case DailyRewardBagState.Animate:
			
			// Moves the one shared get button onto this plate, 2 units lower on z and 0.3 lower on
			// y than the complete sprite.
			Vector3 pos = complete.transform.position;
			pos.z -= 2.0f;
			pos.y -= 0.3f;
			DRGetButton.Instance.SelfTransform.position = pos;
			
			// The current plate is enlarged by 10%; the other states reset scale to 1, so a plate
			// highlighted on an earlier call returns to normal.
			SelfTransfom.localScale = Vector3.one * 1.1f;
            foreach (exSprite sprite in plate.GetComponentsInChildren<exSprite>())
            {
                sprite.color = BLUE_PLATE;
            }
			
			blueBorder.enabled = true;
			greenBorder.enabled = false;
			break;
			
		case DailyRewardBagState.Close:
		case DailyRewardBagState.Open:
			
			SelfTransfom.localScale = Vector3.one;
            foreach (exSprite sprite in plate.GetComponentsInChildren<exSprite>())
            {
                sprite.color = GREEN_PLATE;
            }
			
			blueBorder.enabled = false;
			greenBorder.enabled = true;
			break;
			
		}
		
		switch(state)
		{
		case DailyRewardBagState.Animate:
		case DailyRewardBagState.Close:
			
			// Completion marks stay hidden on the current and future days and appear only on past
			// days.
			foreach(exSpriteBase sprite in complete.GetComponentsInChildren<exSpriteBase>())
			{
				sprite.enabled = false;
			}
			
			break;
			
		case DailyRewardBagState.Open:
			
			foreach(exSpriteBase sprite in complete.GetComponentsInChildren<exSpriteBase>())
			{
				sprite.enabled = true;
			}
			
			break;
		}
		
		switch(state)
		{
		case DailyRewardBagState.Animate:
		case DailyRewardBagState.Close:
			
			// Current and future days show closed bags, past days open ones.
			foreach(ModelSheme model in bags)
			{
				model.Play(CLOSE_ANIMATION);
			}
			
			break;
			
		case DailyRewardBagState.Open:
			
			foreach(ModelSheme model in bags)
			{
				model.Play(OPEN_ANIMATION);
			}
			
			break;
		}
	}
	
	public void Hide()
	{
		SetExVisible(false);
		SetBagVisible(false);
	}
	
	public void PlayAnim()
	{
		// Each bag gets a second argument of i * 0.25, so three bags receive 0, 0.25 and 0.5.
		for(int i = 0; i < bags.Length; i++)
		{
			bags[i].Play(PLAY_ANIMATION, i * 0.25f);
		}
	}
	
	public GameObject GetIcon()
	{
		// Clones the parent object of the first bag for the reward popup icon, so bags needs at
		// least one entry.
		return Instantiate(bags[0].transform.parent.gameObject) as GameObject;
	}
	
	// IAnimEventListener
	
	public void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		// Only the reward animation counts; Start registers this plate for that animation's cycle
		// on every bag.
		if(animName != PLAY_ANIMATION) return;
		
		// The reward is granted once per play, when the bag with the highest index reports its
		// cycle; IndexOf gives -1 for a model not in bags, which never matches.
		int index = Array.IndexOf(bags, mdScheme);
		
		if(index == bags.Length - 1)
		{
			DailyRewards.GiveReward();
		}
	}
	
	public void AnimEvent(string eventName, ModelSheme mdScheme)
	{
		
	}
	
	private void SetExVisible(bool visible)
	{
		foreach(exSpriteBase sprite in GetComponentsInChildren<exSpriteBase>())
		{
			sprite.enabled = visible;
		}
	}
	
	private void SetBagVisible(bool visible)
	{
		foreach(var model in bags)
		{
			model.gameObject.SetActiveRecursively(visible);
		}
	}
	
	private void Start()
	{
		foreach(var model in bags)
		{
			// Resets each bag's first child to unit scale and subscribes this plate before any
			// reward animation can play.
			model.transform.GetChild(0).localScale = Vector3.one;
			model.AddCycleEvent(PLAY_ANIMATION, this);
		}
	}
}

/// <summary>
/// Single get button; Awake stores it in Instance, which DRDayPlate.Show and DRTooltip reach
/// without a scene reference.
/// </summary>
public class DRGetButton : BoxButton
{
	public static DRGetButton Instance { get; private set; }
	
	private Transform _selfTransform;
	
	public Transform SelfTransform
	{
		get
		{
			if(_selfTransform == null)
			{
				_selfTransform = transform;
			}
			
			return _selfTransform;
		}
	}
	
	public void Show()
	{
		// Visibility is toggled on the first child, leaving this object active; priority 5 is
		// passed as given to the listener.
		SelfTransform.GetChild(0).gameObject.SetActiveRecursively(true);
		
		BoxButtonListener.GetInstance().AddButton(this, 5);
	}
	
	public void Hide()
	{
		SelfTransform.GetChild(0).gameObject.SetActiveRecursively(false);
		
		// The listener is checked for null before removal, unlike in Show.
		if(BoxButtonListener.GetInstance() != null)
		{
			BoxButtonListener.GetInstance().RemoveButton(this);
		}
	}
	
	public override void Down()
	{
		SelfTransform.localScale = Vector3.one * 1.1f;
	}
	
	/// <summary>
	/// Scale is reset first because Down enlarged the button by 10%.
	/// </summary>
	public override void Click()
	{
		Out();
		
		DailyRewards.PlayAnimation();
	}
	
	public override void Out()
	{
		SelfTransform.localScale = Vector3.one;
	}
	
	private void Awake()
	{
		Instance = this;
	}
}

/// <summary>
/// Every handler is empty, so while registered this button takes presses on the plate area and does
/// nothing with them.
/// </summary>
public class DRPlateButton : BoxButton
{
	public override void Down()
	{
		// block clicks
	}
	
	public override void Click()
	{
		// block clicks
	}
	
	public override void Out()
	{
		// block clicks
	}
}

public class DRTooltip : MonoBehaviour
{
	[SerializeField]
	private DRDayPlate[] days;
	
	[SerializeField]
	private BoxButton plateButton;
	
	[SerializeField]
	private Transform tooltip;
	
	public static DRTooltip Instance { get; private set; }
	
	private void Awake()
	{
		// Starts hidden; this needs DRGetButton.Instance and the listener to exist already.
		Instance = this;
		
		Hide();
	}
	
	public void Show(int day)
	{
		DRGetButton.Instance.Show();
		BoxButtonListener.GetInstance().AddButton(plateButton, 5);
		
		SetExVisible(true);
		
		for(int i = 0; i < days.Length; i++)
		{
			// day is 1-based: with day 3 and five plates, indices 0 and 1 are Open, 2 is Animate,
			// 3 and 4 are Close.
			days[i].Show(i == day - 1 ? DailyRewardBagState.Animate
				: i < day - 1 ? DailyRewardBagState.Open : DailyRewardBagState.Close);
		}
	}
	
	public void Hide()
	{
		DRGetButton.Instance.Hide();
		BoxButtonListener.GetInstance().RemoveButton(plateButton);
		
		SetExVisible(false);
		
		foreach(var day in days)
		{
			day.Hide();
		}
	}
	
	public void PlayAnimation(int day)
	{
		// Converts the 1-based day to an array index; day 0 would fall outside the array.
		days[day - 1].PlayAnim();
	}
	
	public GameObject GetIcon(int day)
	{
		return days[day - 1].GetIcon();
	}
	
	private void SetExVisible(bool visible)
	{
		foreach(exSpriteBase sprite in tooltip.GetComponentsInChildren<exSpriteBase>())
		{
			sprite.enabled = visible;
		}
	}
}

public static class DailyRewards
{
	private static int day = 0;
	static Popup.OnClick ov, ow;
	
	public static void Check(long lastDate, int newDay, long serverTime)
	{
		// Timestamps are milliseconds since the Unix epoch in UTC; truncating both to the date
		// counts calendar days, so 23:59 and 00:01 the next day differ by 1.
		DateTime lastDateTime = TimeFromJavaTimeStamp(lastDate);
		DateTime serverDateTime = TimeFromJavaTimeStamp(serverTime);
		
		lastDateTime = new DateTime(lastDateTime.Year, lastDateTime.Month, lastDateTime.Day);
		serverDateTime = new DateTime(serverDateTime.Year, serverDateTime.Month, serverDateTime.Day);
		
		TimeSpan timeSpan = serverDateTime - lastDateTime;
		
		// Same date, or a server date before the last claim, leaves everything unchanged and shows
		// nothing.
		if(timeSpan.Days < 1) return;
		
		if(timeSpan.Days == 1)
		{
			// A claim on the next calendar day advances the streak: newDay 2 gives 3, newDay 5
			// gives 6, which wraps to 1.
			day = newDay + 1;
			
			if(day > 5)
			{
				day = 1;
			}
		}
		else
		{
			// A gap of two or more days restarts the streak at day 1.
			day = 1;
		}
		
		Client.Instance.SendDailyRewards(serverTime, day);
		
		Show();
	}
	
	public static void Show()
	{
		DRTooltip.Instance.Show(day);
	}
	
	public static void PlayAnimation()
	{
		// Input stays off for the whole animation; GiveReward turns it back on.
		BoxButtonListener.GetInstance().enabled = false;

		DRTooltip.Instance.PlayAnimation(day);
	}
	
	public static void GiveReward()
	{
		BoxButtonListener.GetInstance().enabled = true;
		
		DRTooltip.Instance.Hide();
		
		// A positive int adds coins, an OutfitItem is granted; any other value, including 0, only
		// hides the tooltip.
		var reward = RewardsChooser.ChooserReward(day);
		
		if(reward is int && ((int)reward) > 0)
		{
			GameInfo.TotalCoin += (int)reward;
			
			GameObject icon = DRTooltip.Instance.GetIcon(day);
			PopupPaperSoftPresentRich.BuildDailyGold(day, (int)reward, icon, 
				DRDayPlate.OPEN_ANIMATION, delegate {
				
				}
			);
		}
		else if(reward is OutfitItem)
		{
			OutfitItem outfitItem = reward as OutfitItem;
			
			OutfitManager.EarnOutfit(outfitItem, OutfitItemAchieveType.GOLD);
			
			PopupPaperSoftPresentRich.BuildDailyHelmet(day, 0, outfitItem.BuildUIIcon(), outfitItem.outfitName, delegate {
				
				}
			);
		}
	}
	
	private static DateTime TimeFromJavaTimeStamp(long timestamp)
	{
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(timestamp);
	}
}
