using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the background of the run (one of the BgBase children of its object), switches it and tells the listeners,
/// and turns the time of day of the run: day, evening, night, sunrise and day again.
/// </summary>
public class BackgroundController : MonoBehaviour
{
	/// <summary>A change of the time of day that is not to be seen happening.</summary>
	private const float CHANGE_AT_ONCE = 0.00001f;

	private static BackgroundController instance;

	/// <summary>The controller of the scene (found at the first call when its Awake has not run yet).</summary>
	public static BackgroundController Instance
	{
		get
		{
			if (instance == null)
				instance = (BackgroundController)FindObjectOfType(typeof(BackgroundController));
			return instance;
		}
	}

	/// <summary>The background put up when the scene starts: the location's (Sochi's is the frozen one).</summary>
	[SerializeField]
	private BackgroundType startBackground = BackgroundType.NONE;
	/// <summary>Seconds of each time of day, in the order of SkyState: evening, night, sunrise, day.</summary>
	[SerializeField]
	private float[] nychthemeronDuration = { 10f, 40f, 10f, 60f };
	/// <summary>Seconds the sky takes to turn into the next time of day.</summary>
	[SerializeField]
	private float nychthemeronChangeTime = 3f;

	private readonly List<IBackgroundListener> listeners = new List<IBackgroundListener>();
	private BgBase[] backgrounds = new BgBase[0];
	private BackgroundType currentBG = BackgroundType.NONE;
	private SkyState nychthemeron = SkyState.Day;
	private float nychthemeronTime;

	public BackgroundType CurrentBG { get { return currentBG; } }

	public SkyState CurrentNychthemeron()
	{
		return nychthemeron;
	}

	public void AddListener(IBackgroundListener listener)
	{
		if (!listeners.Contains(listener))
			listeners.Add(listener);
	}

	public void RemoveListener(IBackgroundListener listener)
	{
		listeners.Remove(listener);
	}

	/// <summary>
	/// Puts up the background of that type: the one shown is hidden (listeners hear Hided) and the new one shown
	/// (Showed). restart puts it up for a new run: the day starts again and listeners hear Initilized first. Switching
	/// to the background already shown does nothing unless force is set. onSwitched is called at the end.
	/// </summary>
	public void SwitchBackground(BackgroundType type, bool restart, bool force, Action onSwitched)
	{
		if (type == currentBG && !force)
			return;

		BackgroundType prevBG = currentBG;
		if (prevBG != BackgroundType.NONE)
		{
			BgBase prev = Find(prevBG);
			if (prev != null)
				prev.Hide();
			Send(prevBG, BackgroundEvent.Hided);
		}

		if (restart)
		{
			nychthemeron = SkyState.Day;
			nychthemeronTime = 0f;
		}

		// The background is put up before CurrentBG changes, so it can see which one it follows.
		BgBase next = Find(type);
		if (next != null)
		{
			next.Activate(restart);
			next.SetNychthemeron(nychthemeron, CHANGE_AT_ONCE);
		}
		currentBG = type;

		if (restart)
			Send(type, BackgroundEvent.Initilized);
		Send(type, BackgroundEvent.Showed);

		if (onSwitched != null)
			onSwitched();
	}

	private BgBase Find(BackgroundType type)
	{
		foreach (BgBase bg in backgrounds)
		{
			if (bg.Type == type)
				return bg;
		}
		return null;
	}

	private void Send(BackgroundType type, BackgroundEvent bgEvent)
	{
		foreach (IBackgroundListener listener in listeners.ToArray())
			listener.IBackgroundListenerEvent(type, bgEvent);
	}

	private void Awake()
	{
		instance = this;
		backgrounds = GetComponentsInChildren<BgBase>(true);
		foreach (BgBase bg in backgrounds)
			bg.gameObject.SetActiveRecursively(false);
	}

	private void Start()
	{
		SwitchBackground(startBackground, true, false, null);
	}

	private void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	/// <summary>
	/// Turns the time of day when the current one has lasted its time, and tells the background shown.
	/// </summary>
	private void Update()
	{
		if (currentBG == BackgroundType.NONE)
			return;

		nychthemeronTime += Time.deltaTime;
		if (nychthemeronTime < nychthemeronDuration[(int)nychthemeron])
			return;

		nychthemeronTime = 0f;
		nychthemeron = nychthemeron == SkyState.Day ? SkyState.Evening : nychthemeron + 1;

		BgBase bg = Find(currentBG);
		if (bg != null)
			bg.SetNychthemeron(nychthemeron, nychthemeronChangeTime);
	}
}
