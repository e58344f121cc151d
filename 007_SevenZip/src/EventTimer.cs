using System;

/// <summary>
/// The time left of a limited-time event (the sale and its notice). No event is announced in this
/// build, so none is running.
/// </summary>
public static class EventTimer
{
	private static readonly DateTime eventEndUtc = DateTime.MinValue;

	public static bool IsEvent
	{
		get { return DateTime.UtcNow < eventEndUtc; }
	}

	/// <summary>
	/// Hours, minutes and seconds left, e.g. "26:05:09"; "00:00:00" when no event runs.
	/// </summary>
	public static string FormattedTimer
	{
		get
		{
			TimeSpan left = IsEvent ? eventEndUtc - DateTime.UtcNow : TimeSpan.Zero;
			return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)left.TotalHours, left.Minutes, left.Seconds);
		}
	}
}
