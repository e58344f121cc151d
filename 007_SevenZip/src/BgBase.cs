using UnityEngine;

/// <summary>
/// The base of a background of the run (stadium, frozen, inferno): a child of the BackgroundController, which shows
/// the background of its type and hides it again, and tells it when the time of day changes.
/// </summary>
public class BgBase : MonoBehaviour
{
	[SerializeField]
	private BackgroundType type = BackgroundType.NONE;

	/// <summary>The time of day the background shows.</summary>
	protected SkyState nychthemeron = SkyState.Day;

	public BackgroundType Type { get { return type; } }

	protected virtual void Awake()
	{
	}

	/// <summary>
	/// Puts the background up; restart means it is put up for a new run.
	/// </summary>
	public virtual void Activate(bool restart)
	{
		gameObject.SetActiveRecursively(true);
		Show();
	}

	/// <summary>
	/// Takes the background down.
	/// </summary>
	public void Hide()
	{
		Deactivate();
	}

	/// <summary>
	/// The time of day turns to skyState, over changeTime seconds.
	/// </summary>
	public void SetNychthemeron(SkyState skyState, float changeTime)
	{
		NychthemeronChange(skyState, changeTime);
	}

	protected virtual void Show()
	{
	}

	protected virtual void Deactivate()
	{
		gameObject.SetActiveRecursively(false);
	}

	protected virtual void NychthemeronChange(SkyState skyState, float changeTime)
	{
		nychthemeron = skyState;
	}
}
