/*
 * A cloud menu button that restores its scale and then closes iCloudMenu.
 */
using UnityEngine;

public class iCloudCancelButton : iCloudButton {
    public override void Click() {
        base.Click();
        iCloudMenu.Instance.Hide();
    }
}
