/*
 * A 200 by 200 hit area behind the info panel, registered at infoPlate priority while the panel is
 * shown. Any click it catches closes the panel through Info.Instance.Hide.
 */
using UnityEngine;

public class InfoPlate : BoxButton {
    public bool Activated {
        set {
            if (value) {
                BoxButtonListener.GetInstance().AddButton(this, ListenerPriority.infoPlate);
            }
            else {
                BoxButtonListener.GetInstance().RemoveButton(this);
            }
        }
    }

    #region IButton Members

    public override void Down() {
    }

    public override void Click() {
        Info.Instance.Hide();
    }

    public override void Out() {
    }

    #endregion


    void Awake() {
        offset_x = (ph = 200f) / -2f;
        offset_y = (height = 200f) / -2f;
    }
}
