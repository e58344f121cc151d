/*
 * Shows a reward popup. Start builds a "CONGRATULATIONS!" title on the title model and plays it.
 * OnShow fills the content with the text model and a Share button (plus optional subclass
 * buttons), then stops and hides the back model and plays the reward sound. When the title's
 * "showTitle" cycle ends, the back model is reactivated and played, and its "show" cycle then
 * reveals the buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PopupPaperSoftPresent : PopupPaperSoft, IAnimEventListener
{
	private const string ANIM_SHOW_TITLE = "showTitle";

	private const string SOUND = "Objects/PopupReward";

	[SerializeField]
	private ModelSheme title;

	[SerializeField]
	protected ModelSheme text;

	[SerializeField]
	private GameObject spriteFacebook;

	public PopupPaperSoftPresent()
	{
	}

	/// <summary>
	/// Returning null leaves Share as the only button.
	/// </summary>
	protected virtual PopupButtonContent.Config[] BuildAdditionalButtons()
	{
		return null;
	}

	protected virtual void ShowContent()
	{
	}

	protected virtual void Start()
	{
		GameObject gameObject = TextGenerator.GetDefaultTextGenerator().CreateTextRenderer("CONGRATULATIONS!", Color.white, PopupPaperSoftBase.defTextSizeV * 1.25f, TextAnchor.LowerCenter);
		this.title.AddObjectToParent(gameObject.transform, 0);
		this.title.transform.localPosition = new Vector3(0f, 5.25f, 0f);
		this.title.AddCycleEvent("showTitle", this);
		this.title.Play();
	}

	protected override void OnShow()
	{
		// The base call plays "show" and zeroes the scale; that animation is stopped again below.
		base.OnShow();
		ContentContainer contentContainer = PopupPaperSoftBase.ContentContainer();
		contentContainer.AddContent(new ContentConf[][] { new ContentConf[] { new ContentConf(new ContentGameObject(this.text.gameObject)) } });
		List<PopupButtonContent.Config> configs = new List<PopupButtonContent.Config>()
		{
			PopupPaperSoftBase.BuildButton(PopupButtonTamplate.Share, this.spriteFacebook)
		};
		PopupButtonContent.Config[] configArray = this.BuildAdditionalButtons();
		if (configArray != null)
		{
			configs.AddRange(configArray);
		}
		this.Init(contentContainer, configs.ToArray());
		// The back model stays hidden until the title animation finishes.
		this.back.CurAnimStop();
		this.back.gameObject.SetActiveRecursively(false);
		SoundsPlayer.Instance.PlayFolder(UISourcesStorage.Instance.AudioSourceGameResult, SoundsPlayer.Instance.GetFoldexIndex("Objects/PopupReward"), QueueType.NotEnqueueForce);
		UISourcesStorage.Instance.AudioSourceGameResult.pitch = 1f;
	}

	public override void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		string str = animName;
		if (str == "show")
		{
			this.ShowButtons();
		}
		else if (str == "showTitle")
		{
			// The ShowContent hook runs before the back model starts playing again.
			this.back.gameObject.SetActiveRecursively(true);
			this.ShowContent();
			this.back.Play();
			this.UpdateLayerMask();
		}
		else
		{
			// Other names, such as "showButton", fall through to the base, which ignores them.
			base.AnimCycleEvent(animName, mdScheme);
		}
	}

	public enum Type
	{
		Gold,
		Helmet
	}
}
