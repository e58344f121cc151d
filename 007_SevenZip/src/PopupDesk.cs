/*
 * Closes the popup when the user clicks outside it: a press must first happen while it is live,
 * then a release inside reports IN_POPUP to the callback, and a release outside records OUT_POPUP
 * and asks PopupManager to hide it.
 */
using UnityEngine;

public class PopupDesk : PopupDeprecated
{
	private bool clickAfterShow = false;
	
	public override void Process()
	{
		base.Process();

		if ( uiCamera == null )
			return;
		
        Vector3 point = uiCamera.ScreenToWorldPoint( Input.mousePosition );

        // The release check runs before the flag is set, so a release counts only after a press
        // seen in an earlier Process call; the release of the click that opened the popup is
        // ignored.
        if (clickAfterShow && Input.GetMouseButtonUp(0))
        {
            if (PointInPopup(point))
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

        if (Input.GetMouseButtonDown(0))
        {
            clickAfterShow = true;
        }
	}
}
