/*
 * Shows a paper-style popup: the button row and content are built first, the back model's "show"
 * animation plays, and the buttons appear only when that animation's cycle ends. Awake registers
 * the popup with the back model for the "show" and "showButton" cycles and for the "start" event
 * of "show". OnShow sets the scale to 0, and the "start" event sets it back to 1. A button click
 * records the result, hides the popup, disables every button and the exit button, then reports
 * PRE_BUTTON_CLICK to the callback. Init must run before the show cycle ends, because ShowButtons
 * reads btnArray, which Init creates.
 */
using System;
using UnityEngine;

public class PopupPaperSoft : PopupPaperSoftBase, IPopupButtonListener, IAnimEventListener
{
	protected const string ANIM_NAME_WINDOW_SHOW = "show";

	protected const string ANIM_NAME_WINDOW_SHOW_BUTTON = "showButton";

	protected const string EVENT_NAME_WINDOW_START = "start";

	[SerializeField]
	protected ModelSheme back;

	[SerializeField]
	private PopupButtonModel prefabButton;

	protected Shader popUpShader;

	private PopupButtonModel[] btnArray;

	private PopupButtonAutoClick btnExit;

	public PopupPaperSoft()
	{
	}

	/// <summary>
	/// Init runs before ShowPopup, so the buttons and content already exist when the show animation
	/// starts.
	/// </summary>
	public static PopupPaperSoft Build(ContentContainer content, PopupButtonContent.Config[] buttons, Popup.OnClick callback)
	{
		PopupPaperSoft popupPaperSoft = PopupManager.BuildPopupInstance<PopupPaperSoft>();
		popupPaperSoft.Init(content, buttons);
		popupPaperSoft.SetCallback(callback);
		PopupManager.ShowPopup(popupPaperSoft);
		return popupPaperSoft;
	}

	/// <summary>
	/// Only Click is handled, but every event returns true.
	/// </summary>
	public virtual bool IPopupButtonEvent(PopupButtonEvent popupButtonEvent, string popupButtonId)
	{
		if (popupButtonEvent == PopupButtonEvent.Click)
		{
			this.resultType = Popup.ClickType.ON_BUTTON;
			this.resultInfo = popupButtonId;
			// The result is stored before hiding so it is available to whatever reads it on hide.
			// The buttons are then deactivated so they stay inert until ShowButtons re-enables the
			// exit button.
			PopupManager.HidePopup(this.Id);
			int num = 0;
			int length = (int)this.btnArray.Length;
			while (num < length)
			{
				this.btnArray[num].IsActive = false;
				num++;
			}
			this.btnExit.IsActive = false;
			if (this.callback != null)
			{
				// The callback gets PRE_BUTTON_CLICK here, while the final ON_BUTTON result stays
				// in resultType and resultInfo.
				this.callback(this.Id, Popup.ClickType.PRE_BUTTON_CLICK, this.resultInfo);
			}
		}
		return true;
	}

	protected void Init(ContentContainer content, PopupButtonContent.Config[] buttons)
	{
		// Buttons are spaced 5 units apart and centred on zero. With 3 buttons the start is
		// -(5*2)*0.5 = -5, which gives x = -5, 0 and 5. With 1 button, x is 0.
		float single = 5f;
		Vector2 x = new Vector3(-(single * (float)((int)buttons.Length - 1)) * 0.5f, 0f);
		this.btnArray = new PopupButtonModel[(int)buttons.Length];
		for (int i = 0; i < (int)buttons.Length; i++)
		{
			this.btnArray[i] = this.AddButton(buttons[i], x);
			x.x += single;
		}
		this.AddContent(content);
	}

	protected override void Awake()
	{
		base.Awake();
		this.back.Initialize();
		this.back.AddCycleEvent("show", this);
		this.back.AddCycleEvent("showButton", this);
		this.back.AddEvent("start", "show", this);
		// Named object 0 of the back model becomes the exit area: a 1x1 auto-click button that
		// reports itself as the Escape template.
		GameObject gameObject = (this.back.GetNamedObjects()[0]).gameObject;
		this.btnExit = gameObject.AddComponent<PopupButtonAutoClick>();
		this.btnExit.BoundSize = new Vector2(1f, 1f);
		this.btnExit.SetListener(this, PopupButtonTamplate.Escape);
		// Keeps the shader of the first Renderer found under the back model.
		this.popUpShader = this.back.GetComponentInChildren<Renderer>().sharedMaterial.shader;
	}

	protected override void OnShow()
	{
		base.OnShow();
		this.back.Play("show");
		// The window starts at scale 0 and jumps to 1 when the "start" event of "show" fires.
		this.SetCurrentScale(0f);
		this.UpdateLayerMask();
	}

	private void AddContent(ContentContainer content)
	{
		// Content goes under named object 2, while buttons go under parent index 1.
		content.SetParent(this.back.GetNamedObjects()[2]);
	}

	private PopupButtonModel AddButton(PopupButtonContent.Config buttonConfig, Vector3 position)
	{
		PopupButtonModel popupButtonModel = (PopupButtonModel)UnityEngine.Object.Instantiate(this.prefabButton);
		popupButtonModel.BoundSize = new Vector2(2f, 0.75f);
		Transform transforms = popupButtonModel.transform;
		this.back.AddObjectToParent(transforms, 1);
		// The offset is added after reparenting, so it shifts the prefab's own local position.
		transforms.localPosition = transforms.localPosition + position;
		popupButtonModel.SetConfig(buttonConfig);
		popupButtonModel.SetListener(this);
		return popupButtonModel;
	}

	public virtual void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		string str = animName;
		// "show" ending reveals the buttons; "showButton" and any other name are ignored.
		if (str == "show")
		{
			this.ShowButtons();
			return;
		}
		if (str == "showButton")
		{
			return;
		}
	}

	public virtual void AnimEvent(string eventName, ModelSheme mdScheme)
	{
		string str = eventName;
		if (str == "start")
		{
			this.SetCurrentScale(1f);
			return;
		}
		return;
	}

	public override Rect GUIDrawButton(Rect rect)
	{
		if (GUI.Button(rect, "PopupPaperSoft"))
		{
			// A debug GUI button that builds a sample Yes/No popup and logs the clicked info.
			PopupPaperSoftSimple.BuildSimpleWithTitle("Title\nwith second line", "Text Text\nwith second line", (new PopupButtonTamplate[] { PopupButtonTamplate.Yes, PopupButtonTamplate.No }), (int popupID, Popup.ClickType clickType, string info) => Debug.Log(string.Concat(this.name, " onClick: ", info)));
		}
		return rect;
	}

	protected void ShowButtons()
	{
		this.back.Play("showButton");
		int num = 0;
		int length = (int)this.btnArray.Length;
		while (num < length)
		{
			this.btnArray[num].Show();
			num++;
		}
		// The exit area is enabled only after the buttons are shown.
		this.btnExit.IsActive = true;
	}
}
