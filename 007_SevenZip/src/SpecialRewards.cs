/// <summary>
/// Gives a random gift each time enough special bonuses are collected, and the threshold rises with
/// the number of gifts already given. A lazily created singleton listens to BonusSpecial; OnCollect
/// compares BonusSpecial.Collected with COUNT_TO_GIFT, and AddGift raises the stored gift count,
/// shows a gift popup and plays applause and a hero line.
/// </summary>
public class SpecialRewards : ISpecialBonusListener
{
	public const int COUNT_MULTY = 5;
	private const int START_COUNT = 10;
	private const int COUNT_COUNT = 2;
	private const string PREFS_COUNT_NAME = "SpecialCount";
	private static int countGet;
	private static SpecialRewards instance;

	private SpecialRewards()
	{
		instance = this;

		BonusSpecial.AddListener(this);
		countGet = CountGet;
	}

	/// <summary>
	/// The getter caches the raw stored value but returns it capped at COUNT_COUNT, so once the cap
	/// is reached CountGet++ stores 3 again.
	/// </summary>
	private int CountGet
	{
		get
		{
			int v = PlayerPrefsWrapper.GetInt(PREFS_COUNT_NAME, 0);
			countGet = v;
			if (v > COUNT_COUNT)
			{
				v = COUNT_COUNT;
			}

			return v;
		}
		set
		{
			countGet = value;

			PlayerPrefsWrapper.SetInt(PREFS_COUNT_NAME, value);
		}
	}


	public int COUNT_TO_GIFT
	{
		get
		{
			// Gives 10, 15 and 20 when 0, 1, and 2 or more gifts have been given.
			return START_COUNT + MathUtil.Min(COUNT_COUNT, MathUtil.Max(0, countGet)) * COUNT_MULTY;
		}
	}

	public static SpecialRewards Instance
	{
		get
		{
			if (instance == null)
			{
				new SpecialRewards();
			}
			return instance;
		}
	}

	public static void Initialize()
	{
		if (instance == null)
		{
			new SpecialRewards();
		}
	}

	public void OnCollect()
	{
		if (BonusSpecial.Collected >= COUNT_TO_GIFT)
		{
			AddGift();
			// сбрасываем счетчик набранных бонусов
			BonusSpecial.Collected = 0;
		}
	}

	public void AddGift()
	{
		CountGet++;

		PopupGiftManager.Instance.TakeRandomGift(false);
		SoundsPlayer.Instance.PlayFolder(ObjectsSourcesStorage.Instance.AudioSourceApplause, "Applause", QueueType.NotEnqueueForce);
		ObjectsSourcesStorage.Instance.AudioSourceApplause.volume = 1;
		SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, "Hero/BonusTake", QueueType.NotEnqueueForce);
		ObjectsSourcesStorage.Instance.AudioSourceApplause.pitch = PlayerSourcesStorage.Instance.AudioSourceReplic.pitch = 1;
	}

}
