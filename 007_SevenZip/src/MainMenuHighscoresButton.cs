/*
 * Drives the main-menu button that opens the leaderboard screen, showing a pushed frame and 1.1
 * scale while pressed. A static Instance, set in Awake, lets other code put a number on the
 * attached badge without holding a reference. Show and Hide register or unregister the button with
 * the shared BoxButtonListener, and Show(true) also moves it 5 units lower in z. The menu
 * interpolator calls OnChangeState and OnScale through the listener interface to reveal the badge
 * and move it. Awake must run before Down, Out or SetBadgeValue(int), since it fills sprite and
 * badge.
 */
using UnityEngine;

public class MainMenuHighscoresButton : BoxButton, IMainMenuButton, MainMeniInterpolator.IListener
{
	private const string PUSHED = "leaderboards_pushed";
	private const string NORMAL = "leaderboards";
	
	/// <summary>
	/// Set by the most recent Awake and null until one has run, which SetBadgeValue(int) reports by
	/// returning false.
	/// </summary>
	public static MainMenuHighscoresButton Instance { get; private set; }
	
	/// <summary>
	/// Returns false without touching anything when no instance exists yet; otherwise forwards the
	/// number to the badge and returns true.
	/// </summary>
	public static bool SetBadgeValue(int number)
	{
		if (Instance == null)
		{
			return false;
		}
		Instance.badge.SetValue(number);
		return true;
	}
	
	private exSprite sprite;
	private float normalZ;
	
	private MarketGUI_Badge badge;
	
    public void Show()
    {
		Show(false);
    }
	
	public void Show(bool forward)
	{
		// Removing first keeps a repeated Show from adding the button twice; AddButton gets 2 when
		// brought forward and 0 otherwise.
		BoxButtonListener.GetInstance().RemoveButton(this);
		if (forward)
		{
			BoxButtonListener.GetInstance().AddButton(this, 2);
		}
		else
		{
			BoxButtonListener.GetInstance().AddButton(this, 0);
		}
		Vector3 pos = transform.localPosition;
		// Offsets from the z captured in Awake, not the current z, so repeated calls do not add
		// up: forward gives normalZ - 5, otherwise normalZ.
		pos.z = normalZ + (forward ? -5.0f : 0.0f);
		transform.localPosition = pos;
	}
	
	public void Hide()
	{
		BoxButtonListener.GetInstance().RemoveButton(this);
	}
	
	public void SetScale(float scale)
	{
		// The incoming scale is cut by 10 percent and the first child gets 1.25 times that, e.g.
		// scale 1 gives 0.9 on the icon and 1.125 on the child.
		scale *= 0.9f;
		Vector2 scale2 = new Vector2(scale, scale);
		
		GetComponent<exSprite>().scale = scale2;
		transform.GetChild(0).GetComponent<exSprite>().scale = scale2 * 1.25f;
		
		foreach(exSprite item in GetComponentsInChildren<exSprite>())
		{
			item.ForceUpdateMesh(item.transform.GetComponent<MeshFilter>().sharedMesh);
		}
		
		// The hit area is twice the child's width and 1.25 times its height, both times the
		// reduced scale, with offsets of minus half of each so it is centered.
		offset_x = (ph = transform.GetChild(0).GetComponent<exSprite>().width * scale * 2.0f) / -2.0f;
		offset_y = (height = transform.GetChild(0).GetComponent<exSprite>().height * scale * 1.25f) / -2.0f;
	}
	
	public void OnChangeState(bool changeToShow)
	{
		if (badge != null)
		{
			if (changeToShow)
			{
				// Shown at 0.6 scale, hidden by collapsing x and y to zero with z kept at 1.
				badge.transform.localScale = new Vector3(0.6f, 0.6f, 1.0f);
			}
			else
			{
				badge.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
			}
		}
	}
	
	public void OnScale(float scale)
	{
		if (badge != null)
		{
			// The interpolator's scale is multiplied by 100 before being used as the blend factor
			// between y -0.4 and 0.4.
			badge.transform.localPosition = new Vector3(0.4f, MathUtil.Lerp(-0.4f, 0.4f, scale * 100.0f), 1.0f);
		}
	}
	
	public void SetBadgeValue(float f)
	{
	}
	
    public override void Down()
    {
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(PUSHED), false);
        sprite.ForceUpdateMesh(this.GetComponent<MeshFilter>().sharedMesh);
        transform.localScale = Vector3.one * 1.1f;
    }

    public override void Click()
    {
		// Ignored while the leaderboard is already up.
		if (LeaderboardManager.Instance.Showed)
		{
			return;
		}
		LeaderboardManager.Instance.Show();
    }
	
	/// <summary>
	/// Hides the leaderboard first, because Out keeps the pushed look while the leaderboard is
	/// showing.
	/// </summary>
	public void HideLeaderboard()
	{
		LeaderboardManager.Instance.Hide();
		Out();
	}

    public override void Out()
    {
		if (!LeaderboardManager.Instance.Showed)
		{
	        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(NORMAL), false);
	        sprite.ForceUpdateMesh(this.GetComponent<MeshFilter>().sharedMesh);
	        transform.localScale = Vector3.one;
		}
    }

    void Awake()
    {
        sprite = transform.GetComponent<exSprite>();
		// Resting z that Show offsets from.
		normalZ = transform.localPosition.z;
		
		Instance = this;
		
		var interpolator = GetComponent<MainMeniInterpolator>();
		interpolator.SetListener(this);
		
		// Created under the sprite's first child at local (0.4, -0.4, -1), then hidden with zero
		// scale and value 0 until OnChangeState reveals it.
		badge = MarketGUI_Badge.CreateBadge(
			MarketVisualModel.Instance.BadgeModel,
			MarketVisualModel.Instance.CategoryTextFont,
			MarketVisualModel.Instance.CategoryTextMaterial,
			sprite.transform.GetChild(0),
			new Vector3(0.4f, -0.4f, -1.0f));
		badge.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
		badge.SetValue(0);
    }
}
