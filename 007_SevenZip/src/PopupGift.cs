/*
 * Shows a gift object under the popup's text parent, with the rays attached to it and an optional
 * caption. After a delay from showing, a tap outside closes the popup and a tap inside goes to
 * Callback.
 */
using UnityEngine;

public class PopupGift : PopupDeprecated
{
	[SerializeField]
	private Transform rays;

	[SerializeField]
	private float delay = 1f;

	private float currentDelay;

	private bool clickAfterShow;

	protected override void OnShow()
	{
		base.OnShow();
		// Restarts the input delay on every show.
		currentDelay = delay;
	}

	public override void Process()
	{
		base.Process();
		if (uiCamera == null)
		{
			return;
		}
		// Counts down by the fixed timestep on each call, so with delay 1 and a 0.02 step, input
		// is ignored for 50 calls.
		currentDelay -= Time.fixedDeltaTime;
		if (currentDelay <= 0f)
		{
			Vector3 mousePosWorld = uiCamera.ScreenToWorldPoint(Input.mousePosition);
			if (clickAfterShow && Input.GetMouseButtonUp(0))
			{
				if (PointInPopup(mousePosWorld))
				{
					if (Callback != null)
					{
						Callback(Id, ClickType.IN_POPUP, string.Empty);
					}
				}
				else
				{
					resultType = ClickType.OUT_POPUP;
					resultInfo = string.Empty;
					PopupManager.HidePopup(Id);
				}
			}
			// A press made before the delay ends does not set clickAfterShow, so a release only
			// counts after a later press.
			if (Input.GetMouseButtonDown(0))
			{
				clickAfterShow = true;
			}
		}
	}

	public void SetGift(string text, GameObject gift, Vector3 textOffset, Vector3 giftOffset, float textScale, TextAnchor textAnchor)
	{
		if (gift == null)
		{
			Debug.LogWarning("PopupGift: gift is NULL");
			return;
		}
		gift.layer = base.gameObject.layer;
		gift.transform.parent = textParent;
		gift.transform.localPosition = new Vector3(0f, -0.3f, -0.1f) + giftOffset;
		// The rays move under the gift at its centre, slightly offset in z, so they follow the
		// gift's position.
		rays.parent = gift.transform;
		rays.localPosition = new Vector3(0f, 0f, 0.05f);
		rays.localScale = Vector3.one;
		ModelSheme component = rays.gameObject.GetComponent<ModelSheme>();
		if (component == null)
		{
			Debug.LogWarning("PopupGift: rays modelScheme is NULL.");
		}
		else
		{
			component.SetShader(Shader.Find("Custom/PopupColored"));
		}
		textMessage.Anchor = TextAnchor.UpperCenter;
		if (!string.IsNullOrEmpty(text))
		{
			TextRenderer component2 = prefabTextGen.CreateTextRenderer(text, textColor, Vector3.zero, Vector3.zero, Vector3.one, TextAlignmentEx.Center, textAnchor).GetComponent<TextRenderer>();
			component2.gameObject.layer = base.gameObject.layer;
			component2.transform.parent = gift.transform;
			component2.transform.localPosition = new Vector3(0f, -1.3f, -0.1f) + textOffset;
			component2.transform.localScale = new Vector3(textScale, textScale, 1f);
		}
	}
}
