/*
 * A choice in iCloudQuestion labelled "Cloud", registered at iCloudMenu priority. Clicking it
 * closes the question and calls SetData(true).
 */
using UnityEngine;

public class iCloudiCloudButton : iCloudButton
{
	// Use this for initialization
	void Awake () {
        // This Awake replaces the base one, so it has to cache center itself.
        center = GetComponent<exSprite>();
        if(text != null)
        {
            text.text = "Cloud";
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
        Game_iCloudManager.GetInstance().SetData(true);
    }
}
