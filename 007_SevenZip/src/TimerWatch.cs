/*
 * Countdown timer driven by Time.deltaTime that reports how much of its interval has elapsed.
 */
using UnityEngine;

public class TimerWatch
{
	private float interval;

	private float timer;

	public float Interval
	{
		get
		{
			return interval;
		}
		set
		{
			interval = value;
			Restart();
		}
	}

	public float TimeProcent
	{
		get
		{
			// Fraction elapsed: an interval of 2 with 1.5 left gives 0.25. Once the timer goes
			// below zero, the result stays clamped at 1.
			return MathUtil.Min(1f, 1f - timer / interval);
		}
	}

	public TimerWatch(float interval)
	{
		this.interval = interval;
		timer = interval;
	}

	public bool Update()
	{
		timer -= Time.deltaTime;
		// Returns false once the interval has run out; Restart or setting Interval starts over.
		return timer > 0f;
	}

	public void Restart()
	{
		timer = interval;
	}
}
