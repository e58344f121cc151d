/*
 * Toggles game sound from the main menu. Click flips SoundsPlayer.Instance.SoundsOn and shows the
 * "sound_gold" frame when sound is on or "sound_gold_pushed" when it is off; Awake picks the frame
 * that matches the current setting. Show and Hide register or unregister with the listener and
 * enable or disable every child sprite.
 */
using UnityEngine;

public class MainMenuSoundButton : BoxButton, IMainMenuButton
{
    const string PUSHED = "sound_gold_pushed";
    const string NORMAL = "sound_gold";
    /// <summary>
    /// Set in Awake; Click needs it to swap frames.
    /// </summary>
    exSprite sprite;

    public void Show()
    {
        BoxButtonListener.GetInstance().AddButton(this, 1);
        
        foreach (exSprite sprite in transform.GetComponentsInChildren<exSprite>())
        {
            sprite.enabled = true;
        }
    }

    public void Hide()
    {
        BoxButtonListener.GetInstance().RemoveButton(this);

        foreach (exSprite sprite in transform.GetComponentsInChildren<exSprite>())
        {
            sprite.enabled = false;
        }
    }

    /// <summary>
    /// After the 0.9 reduction, scale 1 gives the own sprite 0.9 and child 0 1.125. The hit box is
    /// child 0's width × 0.9 × 2 wide and its height × 0.9 × 1.25 tall, centered by the negative
    /// half offsets.
    /// </summary>
    public void SetScale(float scale)
    {
        scale *= 0.9f;

        Vector2 scaleEfscaleFact = new Vector2(scale, scale);

        GetComponent<exSprite>().scale = scaleEfscaleFact;
        transform.GetChild(0).GetComponent<exSprite>().scale = scaleEfscaleFact * 1.25f;

        // The meshes must be rebuilt for the new sprite scales to show; this loop includes this
        // object's own sprite.
        foreach (exSprite sprite in transform.GetComponentsInChildren<exSprite>())
        {
            sprite.ForceUpdateMesh(sprite.transform.GetComponent<MeshFilter>().sharedMesh);
        }

        ph = transform.GetChild(0).GetComponent<exSprite>().width * scale * 2f;
        height = transform.GetChild(0).GetComponent<exSprite>().height * scale * 1.25f;
        offset_x = ph / -2f;
        offset_y = height / -2f;
    }

    public void SetBadgeValue(float f)
    {
    }


    public override void Down()
    {
        // Enlarged by 1.21 while held; Out restores scale 1.
        this.transform.localScale = Vector3.one * 1.1f * 1.1f;
    }

    public override void Click()
    {
        Out();

        // The setting flips before the frame is chosen, so the frame shows the new state.
        SoundsPlayer.Instance.SoundsOn = !SoundsPlayer.Instance.SoundsOn;

        if (SoundsPlayer.Instance.SoundsOn)
        {
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(NORMAL), false);
        }
        else
        {
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(PUSHED), false);
        }

        sprite.ForceUpdateMesh(sprite.transform.GetComponent<MeshFilter>().sharedMesh);
    }

    public override void Out()
    {
        this.transform.localScale = Vector3.one;
    }

    void Awake()
    {
        sprite = transform.GetComponent<exSprite>();

        if (SoundsPlayer.Instance.SoundsOn)
        {
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(NORMAL), false);
        }
        else
        {
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(PUSHED), false);
        }

        sprite.ForceUpdateMesh(sprite.transform.GetComponent<MeshFilter>().sharedMesh);
    }
}
