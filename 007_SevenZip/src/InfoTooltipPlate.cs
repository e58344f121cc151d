/*
 * A tall hit area (11 wide, 100 high, starting 90 below) registered at tooltip priority. Pressing
 * it sets Info.WasTouch, which switches the panel from automatic drift to pointer scrolling.
 */
using UnityEngine;

public class InfoTooltipPlate : BoxButton {
    public bool Activated {
        set {
            if (value) {
                BoxButtonListener.GetInstance().AddButton(this, ListenerPriority.tooltip);
            }
            else {
                BoxButtonListener.GetInstance().RemoveButton(this);
            }
        }
    }

    #region IButton Members

    public override void Down() {
        Info.Instance.WasTouch = true;
    }

    public override void Click() {
    }

    public override void Out() {
    }

    #endregion

    void Awake() {
        offset_x = (ph = 11f) / -2f;
        height = 100f;
        offset_y = -90f;
    }
}
