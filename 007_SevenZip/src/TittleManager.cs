using UnityEngine;

/// <summary>
/// Shows the captions of a run on the Tittle placed for each TittlePos. A queue of captions is
/// shown one after another on the same Tittle, each for its own time.
/// </summary>
public class TittleManager : MonoBehaviour
{
	private static TittleManager instance;

	[SerializeField]
	private Tittle left;

	[SerializeField]
	private Tittle leftTop;

	[SerializeField]
	private Tittle center;

	private TittleInfo[] pending;

	private TittlePos pendingPos;

	private float pendingDelay;

	/// <summary>
	/// Null outside the scenes that have one.
	/// </summary>
	public static TittleManager Instance
	{
		get { return instance; }
	}

	public void ShowText(TittleInfo info, TittlePos pos)
	{
		ShowText(new TittleInfo[] { info }, pos);
	}

	/// <summary>
	/// Replaces whatever is shown or queued at any position; an empty queue shows nothing.
	/// </summary>
	public void ShowText(TittleInfo[] infos, TittlePos pos)
	{
		pending = null;
		Tittle tittle = TittleAt(pos);
		if (tittle == null || infos == null || infos.Length == 0)
		{
			return;
		}
		pendingDelay = infos[0].TimeToShow;
		tittle.Show(infos, pos, QueueNext);
	}

	public void ForceHide()
	{
		pending = null;
		foreach (Tittle tittle in new Tittle[] { left, leftTop, center })
		{
			if (tittle != null)
			{
				tittle.ForceHide();
			}
		}
	}

	/// <summary>
	/// Called by the Tittle once the first caption has shown up; the rest wait until that caption's
	/// time has passed.
	/// </summary>
	private void QueueNext(TittleInfo[] rest, TittlePos pos)
	{
		pending = rest;
		pendingPos = pos;
	}

	private Tittle TittleAt(TittlePos pos)
	{
		switch (pos)
		{
		case TittlePos.LeftTop:
			return leftTop;
		case TittlePos.Center:
			return center;
		}
		return left;
	}

	private void Awake()
	{
		instance = this;
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	private void Update()
	{
		if (pending == null)
		{
			return;
		}
		pendingDelay -= Time.deltaTime == 0 ? Time.fixedDeltaTime : Time.deltaTime;
		if (pendingDelay <= 0f)
		{
			TittleInfo[] next = pending;
			ShowText(next, pendingPos);
		}
	}
}
