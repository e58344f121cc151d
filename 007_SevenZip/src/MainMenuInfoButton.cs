/*
 * Drives the main-menu info button, which opens the Info panel and shows a pushed frame at 1.21
 * scale while pressed. FixedUpdate polls Info.Instance.Showed. On each change it moves the button
 * in world z and restores its normal look when the panel closes. opened holds the last state seen,
 * so this work runs only on transitions.
 */
using UnityEngine;

public class MainMenuInfoButton : BoxButton, IMainMenuButton
{
	private const string PUSHED = "info_pushed";
	private const string NORMAL = "info";
	
    private exSprite sprite;
	
    private bool opened = false;
    private float normalZ;

    public void Show()
    {
		BoxButtonListener.GetInstance().AddButton(this, 0);
    }

    public void Hide()
    {
		BoxButtonListener.GetInstance().RemoveButton(this);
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
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(PUSHED), false);
        sprite.ForceUpdateMesh(this.GetComponent<MeshFilter>().sharedMesh);
        // 1.1 * 1.1 gives 1.21, larger than the 1.1 used by the leaderboard button.
        transform.localScale = Vector3.one * 1.1f * 1.1f;
    }

    public override void Click()
    {
        Info.Instance.Show();
    }

    public override void Out()
    {
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(NORMAL), false);
        sprite.ForceUpdateMesh(this.GetComponent<MeshFilter>().sharedMesh);
        transform.localScale = Vector3.one;
    }

    void Awake()
    {
        sprite = transform.GetComponent<exSprite>();
        // World z, matching the world-space moves made in FixedUpdate.
        normalZ = transform.position.z;
    }

    private void FixedUpdate()
    {
        // Acts only when the panel's state differs from the last one seen.
        if (Info.Instance.Showed != opened)
        {
            Vector3 pos = transform.position;
            // opened still holds the old state, so a panel that has just opened gives normalZ - 5
            // and one that has just closed gives normalZ.
            pos.z = normalZ + (opened ? 0.0f : -5.0f);
            transform.position = pos;

            if (opened)
            {
                // When the panel has just closed, Out restores the normal frame and scale left
                // over from the press.
                Out();
            }
            opened = Info.Instance.Showed;
        }
    }
}
