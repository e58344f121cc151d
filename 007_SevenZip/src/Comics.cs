using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Full-screen comic pictures (ComicsPicture order) drawn on this object's renderer. A tap hides
/// the picture; then the listeners get "hide" and are dropped, and the delegate given with the
/// picture runs. A picture that does not exist hides on the next frame. The button listener is off
/// while a picture is shown.
/// </summary>
public class Comics : MonoBehaviour
{
	private const string EVENT_SHOW = "show";

	private const string EVENT_HIDE = "hide";

	private static Comics instance;

	[SerializeField]
	private Texture2D[] pictures;

	private readonly List<IComicsListener> listeners = new List<IComicsListener>();

	private Action onHide;

	private bool showed;

	private bool hidePending;

	private bool listenerWasEnabled;

	public static Comics Instance
	{
		get { return instance; }
	}

	public void AddListener(IComicsListener listener)
	{
		if (!listeners.Contains(listener))
		{
			listeners.Add(listener);
		}
	}

	public void ShowTexture(ComicsPicture picture)
	{
		Show((int)picture, null);
	}

	public void ShowTextureWithDelegate(int picture, Action onHide)
	{
		Show(picture, onHide);
	}

	private void Show(int picture, Action onHide)
	{
		this.onHide = onHide;
		Texture2D texture = pictures != null && picture >= 0 && picture < pictures.Length ? pictures[picture] : null;
		if (texture == null)
		{
			hidePending = true;
			return;
		}

		renderer.sharedMaterial.mainTexture = texture;
		renderer.enabled = true;
		if (!showed)
		{
			BoxButtonListener listener = BoxButtonListener.GetInstance();
			listenerWasEnabled = listener != null && listener.enabled;
			if (listener != null)
			{
				listener.enabled = false;
			}
		}
		showed = true;
		SendEvent(EVENT_SHOW);
	}

	private void Hide()
	{
		if (showed)
		{
			showed = false;
			renderer.enabled = false;
			BoxButtonListener listener = BoxButtonListener.GetInstance();
			if (listener != null)
			{
				listener.enabled = listenerWasEnabled;
			}
		}
		SendEvent(EVENT_HIDE);
		listeners.Clear();
		Action done = onHide;
		onHide = null;
		if (done != null)
		{
			done();
		}
	}

	private void SendEvent(string eventName)
	{
		foreach (IComicsListener listener in listeners.ToArray())
		{
			listener.ComicsAnimEvent(eventName);
		}
	}

	private void Awake()
	{
		instance = this;
		renderer.enabled = false;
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
		if (hidePending)
		{
			hidePending = false;
			Hide();
		}
		else if (showed && InputSwitcher.GetPointerDown(0))
		{
			Hide();
		}
	}
}
