/*
 * A choice in iCloudQuestion, registered at iCloudMenu priority. Clicking it closes the question
 * and calls SetData(false).
 */
using UnityEngine;

public class iCloudDeviceButton : iCloudButton
{
    public override void Show()
    {
        exPlane[] planes = GetComponentsInChildren<exPlane>();
        foreach (exPlane pl in planes)
            pl.enabled = true;
        BoxButtonListener.GetInstance().AddButton(this, ListenerPriority.iCloudMenu);
    }

    public override void Click()
    {
        base.Click();
        iCloudQuestion.Instance.Hide();
        Game_iCloudManager.GetInstance().SetData(false);
    }
}
