using UnityEngine;

/// <summary>
/// Slow motion: while it is on the run goes slower. A helmet can make it last longer.
/// </summary>
public class BonusTime : Bonus
{
	/// <summary>
	/// The run's speed while the bonus is on.
	/// </summary>
	private const float SLOW_TIME_SCALE = 0.7f;

	private static BonusTime instance;

	/// <summary>
	/// The time bonus in play.
	/// </summary>
	public static BonusTime Instance
	{
		get { return instance; }
	}

	public override string GetKeyName()
	{
		return "_obstacles/bonusTime";
	}

	protected override float ActiveTime
	{
		get { return base.ActiveTime * (1f + PropertiesResolverTime.ValueActiveTimeBonusIncreasePersent * 0.01f); }
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);

		// A time bonus that is on stays the one in play.
		if (instance == null || instance.State != States.Activated)
		{
			instance = this;
		}
	}

	protected override void StartEffect()
	{
		instance = this;
		SlowDown();
	}

	/// <summary>
	/// A paused game (time scale 0) is left paused; its pause keeps the slow speed to return to.
	/// </summary>
	private void SlowDown()
	{
		if (Time.timeScale > 0f)
		{
			Time.timeScale = SLOW_TIME_SCALE;
		}
	}

	protected override void StopEffect()
	{
		if (Time.timeScale > 0f)
		{
			Time.timeScale = 1f;
		}
		GameInfo.GetInstance().TimeScale = 1f;
	}

	protected override void Update()
	{
		if (State == States.Activated)
		{
			SlowDown();
		}

		base.Update();
	}
}
