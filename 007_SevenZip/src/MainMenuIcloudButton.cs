/*
 * Drives the main-menu button that toggles the iCloud menu, enlarging it while pressed. Its frame
 * comes from whether the iCloud manager reports activation, not from presses. Instance is set in
 * Awake so other code can call Refresh after the activation state changes.
 */
using UnityEngine;

public class MainMenuIcloudButton : BoxButton, IMainMenuButton
{
	private const string PUSHED = "icloud_pushed";
	private const string NORMAL = "icloud";
	
	public static MainMenuIcloudButton Instance { get; private set; }

    private exSprite sprite;
	
	[SerializeField]
	private exSprite plate;
	
	[SerializeField]
	private exSprite alarm;

    public void Show()
    {
    }

    public void Hide()
    {
        BoxButtonListener.GetInstance().RemoveButton(this);
    }
	
	/// <summary>
	/// Same sizing as the other menu buttons: the serialized plate gets 1.25 and the alarm 0.75
	/// times the reduced scale. The hit area is taken from the first child.
	/// </summary>
	public void SetScale(float scale)
	{
		scale *= 0.9f;
		Vector2 scale2 = new Vector2(scale, scale);
		
		GetComponent<exSprite>().scale = scale2;
		plate.scale = scale2 * 1.25f;
		alarm.scale = scale2 * 0.75f;
		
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
        transform.localScale = Vector3.one * 1.1f;
    }

    public override void Click()
    {
		// Resets the press scale, then opens the iCloud menu if it is closed or closes it if it is
		// open.
		Out();
		
		if (iCloudMenu.Instance.Showed)
		{
			iCloudMenu.Instance.Hide();
		}
		else
		{
			iCloudMenu.Instance.Show();
		}
    }

    public override void Out()
    {
        transform.localScale = Vector3.one;
    }
	
	public void Refresh()
	{
		// Normal frame when iCloud is activated, pushed frame when it is not.
		sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(Game_iCloudManager.GetInstance().IsActivated ? NORMAL : PUSHED), false);
		sprite.ForceUpdateMesh(this.GetComponent<MeshFilter>().sharedMesh);
	}

    void Awake()
    {
		Instance = this;
        sprite = transform.GetComponent<exSprite>();
		// Refresh reads sprite, so sprite is assigned first.
		Refresh();
    }
}
