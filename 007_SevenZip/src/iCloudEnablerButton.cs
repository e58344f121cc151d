/*
 * Toggles Game_iCloudManager.IsActivated and redraws the label as ON or OFF. It tints the three
 * sprites white when on and translucent pale green when off, then refreshes MainMenuIcloudButton
 * if one exists. A static reference to the live instance lets NeedRefresh redraw it from
 * elsewhere; OnDestroy clears that reference.
 */
using UnityEngine;

public class iCloudEnablerButton : iCloudButton {
    static iCloudEnablerButton thisRef = null;

    public override void Click() {
        // When cloud sync is off, authorisation is requested before it is turned on.
        if (!Game_iCloudManager.GetInstance().IsActivated)
        {
            ElsarexAndroidPlugin.Instance.NeedAuthorizate();
        }
        base.Click();
        Game_iCloudManager.GetInstance().IsActivated = !Game_iCloudManager.GetInstance().IsActivated;
        // A switch-on without a PlayGameServices sign-in is reverted to off, so the flag stays
        // true only while signed in.
        if(Game_iCloudManager.GetInstance().IsActivated && !PlayGameServices.isSignedIn())
        {
            Game_iCloudManager.GetInstance().IsActivated = false;
        }
        Refresh();
    }

    protected override void Start()
    {
        base.Start();
        thisRef = this;
    }

    protected override void  OnDestroy()
    {
        base.OnDestroy();
        thisRef = null;
    }

    public static void NeedRefresh()
    {
        if(thisRef != null)
        {
            thisRef.Refresh();
        }
    }

    public void Refresh()
    {
        text.text = "Cloud enable: " + (Game_iCloudManager.GetInstance().IsActivated ? "ON" : "OFF");
        text.ForceUpdateMesh(text.GetComponent<MeshFilter>().sharedMesh);
        left.color = right.color = center.color  = Game_iCloudManager.GetInstance().IsActivated ? new Color(1f, 1f, 1f, 1f) : new Color(0.5f, 1f, 0.5f, 0.8f);
        left.ForceUpdateMesh(left.GetComponent<MeshFilter>().sharedMesh);
        right.ForceUpdateMesh(right.GetComponent<MeshFilter>().sharedMesh);
        center.ForceUpdateMesh(center.GetComponent<MeshFilter>().sharedMesh);
        if(MainMenuIcloudButton.Instance != null)
        {
            MainMenuIcloudButton.Instance.Refresh();
        }
    }
}
