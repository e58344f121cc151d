/*
 * A loading popup that cannot be escaped. OnShow puts three models on the Custom/PopupColored
 * shader and the UI_Components layer, then starts their animations. Each Process call polls
 * canCloseNow and hides the popup when the delegate is null or returns true. It also counts down a
 * 5-second delay, after which the cancel button is shown and mouse input is handled. A press on
 * cancel followed by a release on it plays a click sound, stores the button text as the result and
 * hides the popup.
 */
using UnityEngine;

public class PopupWaitScreen : PopupDeprecated
{
	private const string SOUND_CLICK = "Button";

	[SerializeField]
	private Transform progressRing;

	[SerializeField]
	private ModelSheme sheep;

	[SerializeField]
	private ModelSheme wheel;

	[SerializeField]
	private ModelSheme loadingText;

	public PopupWaitScreen.CanCloseNow canCloseNow;

	[SerializeField]
	private PopupButtonText bCancel;

	private float buttonOkStartOffset;

	private int buttonsCount;

	/// <summary>
	/// Seconds before cancel input is handled; OnShow resets it to 5.
	/// </summary>
	private float delayBeforeCancelShow = 5f;

	private PopupButtonText clickedButton;

	private bool clickAfterShow = false;

	/// <summary>
	/// -2 marks the click sound's folder index as not yet looked up. The field is static, so all
	/// instances share it.
	/// </summary>
	private static int clickIndex = -2;

	public PopupWaitScreen()
	{
	}

	protected override void OnShow()
	{
		if (!Application.isPlaying)
		{
			return;
		}
		this.delayBeforeCancelShow = 5f;
		Transform[] componentsInChildren = null;
		this.sheep.SetShader(Shader.Find("Custom/PopupColored"));
		componentsInChildren = this.sheep.GetComponentsInChildren<Transform>(true);
		for (int i = 0; i < (int)componentsInChildren.Length; i++)
		{
			componentsInChildren[i].gameObject.layer = LayerMask.NameToLayer("UI_Components");
		}
		this.wheel.SetShader(Shader.Find("Custom/PopupColored"));
		componentsInChildren = this.wheel.GetComponentsInChildren<Transform>(true);
		for (int j = 0; j < (int)componentsInChildren.Length; j++)
		{
			componentsInChildren[j].gameObject.layer = LayerMask.NameToLayer("UI_Components");
		}
		this.loadingText.SetShader(Shader.Find("Custom/PopupColored"));
		componentsInChildren = this.loadingText.GetComponentsInChildren<Transform>(true);
		for (int k = 0; k < (int)componentsInChildren.Length; k++)
		{
			componentsInChildren[k].gameObject.layer = LayerMask.NameToLayer("UI_Components");
		}
		this.sheep.Play("run1");
		this.wheel.Play();
		this.loadingText.Play();
	}

	public override bool CanEscape()
	{
		return false;
	}

	private void Awake()
	{
		// Stores the cancel button's starting world x for SetButtons.
		this.buttonOkStartOffset = this.bCancel.transform.position.x;
	}

	/// <summary>
	/// Only the first entry is used, so buttonsCount ends at 0 or 1. The button is hidden in both
	/// cases, and Process shows it again once the delay runs out.
	/// </summary>
	public void SetButtons(string[] buttons)
	{
		this.buttonsCount = 0;
		if (buttons == null || (int)buttons.Length < 1)
		{
			this.bCancel.gameObject.SetActiveRecursively(false);
			return;
		}
		if ((int)buttons.Length > 0)
		{
			this.bCancel.Text = (buttons[0] == null ? string.Empty : buttons[0]);
			this.buttonsCount++;
		}
		Transform transforms = this.bCancel.transform;
		// Because buttonsCount is at most 1, x is always 0 here.
		float single = (this.buttonsCount <= 1 ? 0f : this.buttonOkStartOffset);
		Vector3 vector3 = this.bCancel.transform.position;
		float single1 = vector3.y;
		Vector3 vector31 = this.bCancel.transform.position;
		transforms.position = new Vector3(single, single1, vector31.z);
		int num = this.buttonsCount;
		if (num == 1)
		{
			this.bCancel.gameObject.SetActiveRecursively(false);
			return;
		}
		else
		{
			return;
		}
	}

	public override void Process()
	{
		base.Process();
		// The countdown uses fixedDeltaTime per call. At 0.02, 5 seconds takes 250 calls.
		this.delayBeforeCancelShow -= Time.fixedDeltaTime;
		// A null delegate closes the popup on the first Process call.
		if (this.canCloseNow == null)
		{
			PopupManager.HidePopup(this.Id);
		}
		else if (this.canCloseNow())
		{
			PopupManager.HidePopup(this.Id);
		}
		// Before the delay ends, or without a camera, no input is handled; the close check above
		// still runs.
		if (this.uiCamera == null || this.delayBeforeCancelShow > 0f)
		{
			return;
		}
		if (this.delayBeforeCancelShow <= 0f && !this.bCancel.gameObject.active)
		{
			this.bCancel.gameObject.SetActiveRecursively(true);
		}
		Vector3 vector3 = this.uiCamera.ScreenToWorldPoint(Input.mousePosition);
		if (this.clickAfterShow && Input.GetMouseButtonUp(0))
		{
			if (this.clickedButton != null)
			{
				this.clickedButton.Up();
				if (this.clickedButton.IsPointOnButton(vector3))
				{
					// The folder index is looked up once, through SoundsManager, and reused.
					if (PopupWaitScreen.clickIndex == -2)
					{
						PopupWaitScreen.clickIndex = SoundsManager.Instance.GetFolderIndex(PopupWaitScreen.SOUND_CLICK);
					}
					SoundsPlayer.Instance.PlayFolder(UISourcesStorage.Instance.AudioSourceClick, PopupWaitScreen.clickIndex, QueueType.NotEnqueueForce);
					UISourcesStorage.Instance.AudioSourceClick.volume = 1f;
					UISourcesStorage.Instance.AudioSourceClick.pitch = 1f;
					this.clickedButton.Click();
					this.resultType = Popup.ClickType.ON_BUTTON;
					this.resultInfo = this.clickedButton.Text;
					PopupManager.HidePopup(this.Id);
				}
				// The pressed button is cleared whether or not the release landed on it, so
				// releasing elsewhere cancels the press.
				this.clickedButton = null;
			}
			else if (this.PointInPopup(vector3))
			{
				if (this.Callback != null)
				{
					this.Callback(this.Id, Popup.ClickType.IN_POPUP, string.Empty);
				}
			}
			else if (this.buttonsCount < 1)
			{
				this.resultType = Popup.ClickType.OUT_POPUP;
				this.resultInfo = string.Empty;
				PopupManager.HidePopup(this.Id);
			}
			else if (this.Callback != null)
			{
				this.Callback(this.Id, Popup.ClickType.OUT_POPUP, string.Empty);
			}
		}
		// A new press is recorded only when no button is held; it also enables release handling.
		if (this.clickedButton == null && Input.GetMouseButtonDown(0))
		{
			this.clickAfterShow = true;
			if (this.bCancel.gameObject.active && this.bCancel.IsPointOnButton(vector3))
			{
				this.clickedButton = this.bCancel;
			}
			if (this.clickedButton != null)
			{
				this.clickedButton.Down();
			}
		}
	}

	/// <summary>
	/// Polled on every Process call; true closes the popup.
	/// </summary>
	public delegate bool CanCloseNow();
}
