/*
 * While activated, every 2 seconds picks at random one of two 50 percent active-time bonuses,
 * magnet or time, and sets the other to 0. Destroy resets the magnet value to 0.
 */
using System;
using UnityEngine;

public class HelmetX : HelmetBase
{
	public override string[] GetDescription()
	{
		return this.description;
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		if (firstInit)
		{
		}
		// Because tick counts measure time since system start, a lastTick of 0 usually lets the
		// first activated Update choose a bonus immediately.
		this.lastTick = 0;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		PropertiesResolverMagnet.ValueActiveTimeBonusIncreasePersent = 0f;
	}

	public void Update()
	{
		if (isHelmetActivated)
		{
			// Masking off the sign bit keeps the tick count non-negative when
			// Environment.TickCount wraps.
			int tickCount = Environment.TickCount & int.MaxValue;
			if (tickCount - this.lastTick >= 2000)
			{
				this.lastTick = tickCount;
				// Random.value lies in [0,1], so num is almost always 0 or 1. It is 2 only when
				// value is exactly 1, and then both bonuses become 0.
				int num = (int)(UnityEngine.Random.value * 2f);
				PropertiesResolverMagnet.ValueActiveTimeBonusIncreasePersent = 50f * ((num != 0) ? 0f : 1f);
				PropertiesResolverTime.ValueActiveTimeBonusIncreasePersent = 50f * ((num != 1) ? 0f : 1f);
			}
		}
	}

	[SerializeField]
	private string[] description;

	private int lastTick;
}
