/*
 * Drives the main-menu music toggle. Each click flips MusicPlayer's MusicOn and shows the normal
 * frame when music is on and the pushed frame when it is off. Awake sets the frame from the stored
 * setting, so the frame shows state rather than a press, and Down only enlarges the button. Show
 * and Hide also enable or disable every sprite under the button, as well as adding it to or
 * removing it from the listener.
 */
using UnityEngine;

public class MainMenuMusicButton : BoxButton, IMainMenuButton
{
	private const string PUSHED = "music_gold_pushed";
	private const string NORMAL = "music_gold";
	
    private exSprite sprite;

    public void Show()
    {
		BoxButtonListener.GetInstance().AddButton(this, 1);
	    // Sprites are enabled only while shown, so the button is drawn only then.
	    foreach (exSprite item in GetComponentsInChildren<exSprite>())
	    {
		    item.enabled = true;
	    }
    }

    public void Hide()
    {
		BoxButtonListener.GetInstance().RemoveButton(this);
	    foreach (exSprite item in GetComponentsInChildren<exSprite>())
	    {
		    item.enabled = false;
	    }
	}
	
	public void SetScale(float scale)
	{
		scale *= 0.9f;
		Vector2 scale2 = new Vector2(scale, scale);
		
		GetComponent<exSprite>().scale = scale2;
		transform.GetChild(0).GetComponent<exSprite>().scale = scale2 * 1.25f;
		
		foreach(exSprite item in GetComponentsInChildren<exSprite>())
		{
			item.ForceUpdateMesh(item.transform.GetComponent<MeshFilter>().sharedMesh);
		}
		
		offset_x = (ph = transform.GetChild(0).GetComponent<exSprite>().width * scale * 2.0f) / -2.0f;
		offset_y = (height = transform.GetChild(0).GetComponent<exSprite>().height * scale * 1.25f) / -2.0f;
	}

    public void SetBadgeValue(float f)
	{
	}

    public override void Down()
    {
        // Pressing only scales to 1.21 and leaves the frame showing the music state.
        transform.localScale = Vector3.one * 1.1f * 1.1f;
    }

    public override void Click()
    {
	    Out();
	    // Out first resets the press scale, then the setting is flipped and read back to pick the
	    // frame.
	    MusicPlayer.Instance.MusicOn = !MusicPlayer.Instance.MusicOn;

		if (MusicPlayer.Instance.MusicOn)
		{
		    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(NORMAL), false);
		}
		else
		{
		    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(PUSHED), false);
		}
		
		// The mesh is rebuilt so that the new frame appears at once.
		sprite.ForceUpdateMesh(sprite.transform.GetComponent<MeshFilter>().sharedMesh);
	}

    public override void Out()
    {
		transform.localScale = Vector3.one;
    }

    void Awake()
    {
        sprite = transform.GetComponent<exSprite>();
		
		if (MusicPlayer.Instance.MusicOn)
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
