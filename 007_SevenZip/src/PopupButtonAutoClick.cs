/*
 * Turns left-mouse presses into Down, Up and Click events for a listener and animates only the
 * events the listener accepts; nothing happens until IsActive is set.
 */
using UnityEngine;

public class PopupButtonAutoClick : PopupButton {
	
	IPopupButtonListener listener;
	PopupButtonEvent prevEvent;
	string id;
	bool isActive;

	public bool IsActive{
		get{
			return isActive;
		}
		set{
			isActive = value;
		}
	}

	/// <summary>
	/// A release counts only if the last accepted event was Down: over the button it is a Click,
	/// elsewhere an Up; releases after a Click or Up are ignored.
	/// </summary>
	override protected void Update(){
		if(!isActive){
			return;
		}

		base.Update();
		if ( Input.GetMouseButtonDown(0) )
		{
			if ( IsScreenPointOnButton( Input.mousePosition ) )
			{
				HandleEvent(PopupButtonEvent.Down);
			}
		}
		else if ( Input.GetMouseButtonUp(0) )
		{
			switch (prevEvent) {
				case PopupButtonEvent.Down:
					if ( IsScreenPointOnButton( Input.mousePosition ) )
					{
						HandleEvent(PopupButtonEvent.Click);
					}else{
						HandleEvent(PopupButtonEvent.Up);
					}
					break;
				default:
					break;
			}
		}
	}

	private void HandleEvent(PopupButtonEvent popupButtonEvent){
		// Without a listener, or when it returns false, the event is dropped and neither prevEvent
		// nor the animation changes.
		if (listener!=null && listener.IPopupButtonEvent (popupButtonEvent, id)) {
			prevEvent = popupButtonEvent;
			
			switch (popupButtonEvent) {
				case PopupButtonEvent.Down:
					Down ();
					break;
				case PopupButtonEvent.Up:
					Up ();
					break;
				case PopupButtonEvent.Click:
					Up ();
					// After a click the scale snaps back to its default instead of easing.
					ResetScaleValues ();
					break;
			}

		}
	}

	
	public void SetConfig(IPopupButtonConfig config){
		id = config.GetButtonId ();
	}

	public void SetListener(IPopupButtonListener popupButtonListener){
		listener = popupButtonListener;
	}
	
	public void SetListener(IPopupButtonListener popupButtonListener, string buttonId){
		this.id = buttonId;
		listener = popupButtonListener;
	}
	
	/// <summary>
	/// Uses the template's enum name as the id, not the display text from Name.
	/// </summary>
	public void SetListener(IPopupButtonListener popupButtonListener, PopupButtonTamplate buttonId){
		this.id = buttonId.ToString();
		listener = popupButtonListener;
	}
	
	/// <summary>
	/// Clears whatever listener is set; the argument is not compared.
	/// </summary>
	public void RemoveListener(IPopupButtonListener popupButtonListener){
		listener = null;
	}
}
