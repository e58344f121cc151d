using System.Collections.Generic;

/// <summary>
/// The special bonus: each one collected counts towards a gift; the count is kept between runs.
/// </summary>
public class BonusSpecial : Bonus
{
	private const string PREFS_COLLECTED = "BonusSpecialCollected";

	private static readonly List<ISpecialBonusListener> listeners = new List<ISpecialBonusListener>();

	/// <summary>
	/// Special bonuses collected since the last gift.
	/// </summary>
	public static int Collected
	{
		get { return PlayerPrefsWrapper.GetInt(PREFS_COLLECTED, 0); }
		set { PlayerPrefsWrapper.SetInt(PREFS_COLLECTED, value); }
	}

	public static void AddListener(ISpecialBonusListener listener)
	{
		if (!listeners.Contains(listener))
		{
			listeners.Add(listener);
		}
	}

	public override string GetKeyName()
	{
		return "_obstacles/bonusSpecial";
	}

	/// <summary>
	/// It only counts, at once.
	/// </summary>
	protected override float ActiveTime
	{
		get { return 0f; }
	}

	protected override void StartEffect()
	{
		Collected++;

		for (int i = 0; i < listeners.Count; i++)
		{
			listeners[i].OnCollect();
		}
	}
}
