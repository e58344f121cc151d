/*
 * A text popup, aligned Wide, that reacts to mouse releases. A release inside the popup reports
 * IN_POPUP to the callback, and a release outside stores OUT_POPUP and hides the popup. Releases
 * are ignored until a press has been seen while the popup is processing.
 */
using UnityEngine;

public class PopupStat : PopupDeprecated
{
	private bool clickAfterShow = false;

	public PopupStat()
	{
	}

	public override void SetText(string text)
	{
		base.SetText(text);
		if (this.textMessage != null)
		{
			this.textMessage.Align = TextAlignmentEx.Wide;
		}
	}

	public override void Process()
	{
		base.Process();
		if (this.uiCamera == null)
		{
			return;
		}
		Vector3 vector = this.uiCamera.ScreenToWorldPoint(Input.mousePosition);
		// The release is checked before the press in the same call, so a release whose press came
		// before the popup was processing has no effect.
		if (this.clickAfterShow && Input.GetMouseButtonUp(0))
		{
			if (this.PointInPopup(vector))
			{
				if (this.Callback != null)
				{
					this.Callback(this.Id, Popup.ClickType.IN_POPUP, string.Empty);
				}
			}
			else
			{
				this.resultType = Popup.ClickType.OUT_POPUP;
				this.resultInfo = string.Empty;
				PopupManager.HidePopup(this.Id);
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			this.clickAfterShow = true;
		}
	}
}
