/// <summary>
/// One caption for a Tittle: its text, the angle in degrees it is tilted by, and how many seconds
/// it stays before hiding.
/// </summary>
public class TittleInfo
{
	/// <summary>
	/// Seconds a caption stays when none is given.
	/// </summary>
	public const float DEFAULT_TIME_TO_SHOW = 2f;

	private string text;

	private float angle;

	private float timeToShow;

	public TittleInfo(string text, float angle = 0f, float timeToShow = DEFAULT_TIME_TO_SHOW)
	{
		this.text = text;
		this.angle = angle;
		this.timeToShow = timeToShow;
	}

	public string Text
	{
		get { return text; }
	}

	public float Angle
	{
		get { return angle; }
	}

	public float TimeToShow
	{
		get { return timeToShow; }
	}
}
