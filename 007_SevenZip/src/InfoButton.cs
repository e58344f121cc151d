/*
 * Base class for the info panel's link buttons. Activated registers or removes a button with
 * BoxButtonListener at Info priority. A press enlarges it by 10%, and a click restores its scale
 * and opens the URL its subclass sets in Awake.
 */
using UnityEngine;

public abstract class InfoButton : BoxButton {
    protected string URL;

    #region IButton Members

    public bool Activated {
        set {
            if (value) {
                BoxButtonListener.GetInstance().AddButton(this, ListenerPriority.Info);
            }
            else {
                BoxButtonListener.GetInstance().RemoveButton(this);
            }
        }
    }

    public override void Down() {
        transform.localScale = Vector3.one * 1.1f;
        
    }

    public override void Click() {
        Out();
        Application.OpenURL(URL);
    }

    public override void Out() {
        transform.localScale = Vector3.one;         
    }

    #endregion
    protected abstract void Awake();
}
