/*
 * A choice in iCloudQuestion labelled "Disable cloud", registered at iCloudMenu priority. Clicking
 * it closes the question, turns cloud sync off, calls RefreshNewDate and refreshes
 * MainMenuIcloudButton if one exists.
 */
using UnityEngine;

public class iCloudOffButton : iCloudButton
{
    // Use this for initialization
    void Awake()
    {
        // This Awake replaces the base one, so it has to cache center itself.
        center = GetComponent<exSprite>();
        if(text != null)
        {
            text.text = "Disable cloud";
        }
    }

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
        Game_iCloudManager.GetInstance().IsActivated = false;
        Game_iCloudManager.GetInstance().RefreshNewDate();
        if(MainMenuIcloudButton.Instance != null )
        {
            MainMenuIcloudButton.Instance.Refresh();
        }
    }
}
