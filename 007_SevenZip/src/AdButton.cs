using System;
using UnityEngine;

/// <summary>
/// Offer to watch a video ad: shown, it slides from where it is put to targetOffset; clicked, it
/// plays an ad, and a watched ad counts in the run and raises onClickEvent.
/// </summary>
public class AdButton : BoxButton
{
	/// <summary>
	/// The offer is made only while fewer ads than this were watched in the run.
	/// </summary>
	public int maxAdvertiseInRun = 1;

	public Vector3 targetOffset;

	[SerializeField]
	private float slideSpeed = 8f;

	private bool showed;

	public event Action onClickEvent;

	public void Show()
	{
		showed = true;
		BoxButtonListener.GetInstance().RemoveButton(this);
		BoxButtonListener.GetInstance().AddButton(this, 1);
		SetDrawn(true);
	}

	public void Hide()
	{
		showed = false;
		BoxButtonListener listener = BoxButtonListener.GetInstance();
		if (listener != null)
		{
			listener.RemoveButton(this);
		}
		ElsarexAndroidPlugin.Instance.OnAdSuccess -= OnAdvertiseDone;
		SetDrawn(false);
	}

	public override void Down()
	{
		transform.localScale = Vector3.one * 1.1f;
	}

	public override void Click()
	{
		Out();
		if (!ElsarexAndroidPlugin.Instance.IsAdvertiseAvailable())
		{
			return;
		}
		// Unsubscribed first so repeated clicks never pay twice for one video.
		ElsarexAndroidPlugin.Instance.OnAdSuccess -= OnAdvertiseDone;
		ElsarexAndroidPlugin.Instance.OnAdSuccess += OnAdvertiseDone;
		ElsarexAndroidPlugin.Instance.PlayAdvertise();
	}

	public override void Out()
	{
		transform.localScale = Vector3.one;
	}

	private void OnAdvertiseDone()
	{
		ElsarexAndroidPlugin.Instance.OnAdSuccess -= OnAdvertiseDone;
		GameInfo.GetInstance().AdvertiseCountInRun++;
		if (onClickEvent != null)
		{
			onClickEvent();
		}
	}

	private void SetDrawn(bool drawn)
	{
		foreach (Renderer item in GetComponentsInChildren<Renderer>())
		{
			item.enabled = drawn;
		}
	}

	private void OnDestroy()
	{
		BoxButtonListener listener = BoxButtonListener.GetInstance();
		if (listener != null)
		{
			listener.RemoveButton(this);
		}
	}

	private void Update()
	{
		if (showed)
		{
			transform.localPosition = Vector3.Lerp(transform.localPosition, targetOffset, Mathf.Min(1f, slideSpeed * Time.deltaTime));
		}
	}
}
