using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the registered BoxButtons from the pointer. A press goes to the button under it on the
/// highest layer, so a button on a higher layer covers the ones below; the pressed button gets
/// Down, then Click if the pointer is released over it, or Out as soon as the pointer leaves it.
/// While disabled nothing is pressed.
/// </summary>
public class BoxButtonListener : MonoBehaviour
{
	private const string UI_CAMERA_TAG = "UI_Camera";

	private class Entry
	{
		public BoxButton button;
		public int layer;
	}

	private static BoxButtonListener instance;

	private readonly List<Entry> entries = new List<Entry>();

	/// <summary>
	/// Played on the click channel for a button that wants the sound.
	/// </summary>
	[SerializeField]
	private AudioClip clickSound;

	private BoxButton pressed;

	private Camera cam;

	/// <summary>
	/// True from a press that lands on a button until the pointer is released, so the game ignores
	/// that touch.
	/// </summary>
	public bool IsTouchOnGUI { get; set; }

	/// <summary>
	/// Null until a listener has woken.
	/// </summary>
	public static BoxButtonListener GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// A button may be added more than once; RemoveButton drops every entry.
	/// </summary>
	public void AddButton(BoxButton button, int layer = 0)
	{
		Entry entry = new Entry();
		entry.button = button;
		entry.layer = layer;
		entries.Add(entry);
	}

	public void AddButton(BoxButton button, BoxButton.ButtonLayerIDs.LayersIDs layer)
	{
		AddButton(button, (int)layer);
	}

	public void AddButton(BoxButton button, BoxButton.ListenerPriority priority)
	{
		AddButton(button, (int)priority);
	}

	/// <summary>
	/// A removed button that is being pressed gets no Out.
	/// </summary>
	public void RemoveButton(BoxButton button)
	{
		entries.RemoveAll(entry => entry.button == button);
		if (pressed == button)
		{
			pressed = null;
		}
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

	/// <summary>
	/// Disabling cancels the press in progress.
	/// </summary>
	private void OnDisable()
	{
		if (pressed != null)
		{
			BoxButton button = pressed;
			pressed = null;
			button.Out();
		}
	}

	private void Update()
	{
		if (InputSwitcher.GetPointerDown(0))
		{
			pressed = ButtonAt(PointerWorldPosition());
			IsTouchOnGUI = pressed != null;
			if (pressed != null)
			{
				pressed.Down();
			}
		}
		else if (pressed != null && !InputSwitcher.GetPointerUp(0) && !pressed.HitTest(PointerWorldPosition()))
		{
			BoxButton button = pressed;
			pressed = null;
			button.Out();
		}

		if (InputSwitcher.GetPointerUp(0))
		{
			if (pressed != null)
			{
				BoxButton button = pressed;
				pressed = null;
				if (button.HitTest(PointerWorldPosition()))
				{
					if (button.needSound)
					{
						PlayClickSound();
					}
					button.Click();
				}
				else
				{
					button.Out();
				}
			}
			IsTouchOnGUI = false;
		}
	}

	/// <summary>
	/// Among the active registered buttons containing the point, the one on the highest layer; on
	/// one layer the first registered.
	/// </summary>
	private BoxButton ButtonAt(Vector3 worldPoint)
	{
		BoxButton found = null;
		int foundLayer = 0;
		foreach (Entry entry in entries.ToArray())
		{
			BoxButton button = entry.button;
			if (button == null || !button.gameObject.activeInHierarchy)
			{
				continue;
			}
			if ((found == null || entry.layer > foundLayer) && button.HitTest(worldPoint))
			{
				found = button;
				foundLayer = entry.layer;
			}
		}
		return found;
	}

	/// <summary>
	/// The buttons live in the UI camera's world; without one the main camera is used.
	/// </summary>
	private Vector3 PointerWorldPosition()
	{
		if (cam == null)
		{
			GameObject cameraObject = GameObject.FindGameObjectWithTag(UI_CAMERA_TAG);
			cam = cameraObject != null ? cameraObject.camera : null;
			if (cam == null)
			{
				cam = Camera.mainCamera;
			}
		}
		return cam.ScreenToWorldPoint((Vector3)InputSwitcher.GetPointerPosition(0));
	}

	/// <summary>
	/// Muted with the rest of the game's sound, which turns the listener volume down.
	/// </summary>
	private void PlayClickSound()
	{
		if (clickSound != null)
		{
			UISourcesStorage.Instance.AudioSourceClick.PlayOneShot(clickSound);
		}
	}
}
