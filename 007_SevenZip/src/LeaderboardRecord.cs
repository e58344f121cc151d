using UnityEngine;

/// <summary>
/// One row of the leaderboard list: plate, place (a crown for the first three), name, time, the
/// player's helmet and reward. Rows of the social button types show the button in place of a
/// player. The plate is the row's own sprite; the row is drawn only while inside the list's rect.
/// </summary>
public class LeaderboardRecord : MonoBehaviour
{
	/// <summary>
	/// Crown sprites for places 1 to 3.
	/// </summary>
	public static readonly string[] crownNames = { "crown_gold", "crown_silver", "crown_bronze" };

	/// <summary>
	/// Time digits hold at most this value.
	/// </summary>
	private const long MAX_TIME = 999999;

	[SerializeField]
	private float height = 1.5f;

	[SerializeField]
	private exSpriteFont nameText;

	[SerializeField]
	private exSpriteFont positionText;

	[SerializeField]
	private exSprite crown;

	[SerializeField]
	private Digit[] timeDigits;

	[SerializeField]
	private LBRecordHelmet helmet;

	[SerializeField]
	private LBRecordReward reward;

	[SerializeField]
	private LBRecordFacebook facebookButton;

	private exSprite plate;

	private HighscoreInfo info;

	private int position;

	private bool darkPlate;

	private bool shown;

	/// <summary>
	/// Centre x, centre y, width and height of the visible list.
	/// </summary>
	private Vector4 rect;

	private bool hasRect;

	private bool inside = true;

	public float Height
	{
		get { return height; }
	}

	/// <summary>
	/// Place in the list counted from 1; below 1 for a row with no player.
	/// </summary>
	public int Position
	{
		get { return position; }
	}

	public HighscoreType Type
	{
		get { return info != null ? info.Type : HighscoreType.Facebook; }
	}

	public bool DarkPlate
	{
		get { return darkPlate; }
	}

	public exSprite Plate
	{
		get
		{
			if (plate == null)
			{
				plate = GetComponent<exSprite>();
			}
			return plate;
		}
	}

	public void SetRect(Vector4 rect)
	{
		this.rect = rect;
		hasRect = true;
	}

	/// <summary>
	/// Shows the player at index in the list; dark picks the darker plate of the striping.
	/// </summary>
	public void FromHighscoreInfo(HighscoreInfo info, bool dark, int index)
	{
		this.info = info;
		position = index + 1;
		darkPlate = dark;
		shown = true;
		SetDrawn(true);

		bool button = info.Type == HighscoreType.FacebookButton || info.Type == HighscoreType.GCButton || info.Type == HighscoreType.GoogleButton;
		if (button)
		{
			ShowPlayer(false);
			if (info.Type == HighscoreType.FacebookButton)
			{
				facebookButton.Show();
			}
			return;
		}

		facebookButton.Hide();
		ShowPlayer(true);
		SetText(nameText, info.Name);
		if (position <= crownNames.Length)
		{
			positionText.enabled = false;
			crown.enabled = true;
			crown.SetSprite(crown.atlas, crown.atlas.GetIndexByName(crownNames[position - 1]), false);
		}
		else
		{
			crown.enabled = false;
			SetText(positionText, position.ToString());
		}
		SetTime(info.MillisecondsRunning);
		helmet.Show(info.activeHelmet);
		reward.SetCoins(info.coinsReward);
	}

	/// <summary>
	/// An empty row: the plate only.
	/// </summary>
	public void Clear()
	{
		info = null;
		position = 0;
		shown = true;
		SetDrawn(true);
		ShowPlayer(false);
		facebookButton.Hide();
	}

	/// <summary>
	/// Nothing of the row is drawn or listens.
	/// </summary>
	public void Hide()
	{
		shown = false;
		ShowPlayer(false);
		facebookButton.Hide();
		SetDrawn(false);
	}

	/// <summary>
	/// Opens the preview of this row's player in their helmet.
	/// </summary>
	public void ShowPreview()
	{
		if (info != null)
		{
			LBPreview.Instance.Show(info.activeHelmet, info.Name, info.MillisecondsRunning);
		}
	}

	private void ShowPlayer(bool show)
	{
		nameText.enabled = show;
		positionText.enabled = show;
		crown.enabled = false;
		foreach (Digit digit in timeDigits)
		{
			digit.Sprite.enabled = show;
		}
		if (show)
		{
			return;
		}
		helmet.Hide();
		reward.Hide();
	}

	private void SetDrawn(bool drawn)
	{
		Plate.enabled = drawn;
		if (!drawn)
		{
			nameText.enabled = positionText.enabled = crown.enabled = false;
		}
	}

	private static void SetText(exSpriteFont font, string text)
	{
		font.enabled = true;
		font.text = text;
		font.ForceUpdateMesh(font.GetComponent<MeshFilter>().sharedMesh);
	}

	/// <summary>
	/// Digits fill from index 0 as the least significant; unused higher ones show a blended 0.
	/// </summary>
	private void SetTime(long time)
	{
		if (time > MAX_TIME)
		{
			time = MAX_TIME;
		}
		int i = 0;
		for (long remaining = time; remaining > 0 && i < timeDigits.Length; remaining /= 10, i++)
		{
			timeDigits[i].SetBlend(false, 0.3f);
			timeDigits[i].SetNumber((int)(remaining % 10), false);
		}
		for (; i < timeDigits.Length; i++)
		{
			timeDigits[i].SetBlend(true, 0.3f);
			timeDigits[i].SetNumber(0, false);
		}
	}

	/// <summary>
	/// A shown row's plate is turned off when the row scrolls out of the list's rect and on when it
	/// scrolls back in.
	/// </summary>
	private void LateUpdate()
	{
		if (!shown || !hasRect)
		{
			return;
		}
		float y = transform.position.y;
		bool nowInside = y + height * 0.5f > rect.y - rect.w * 0.5f && y - height * 0.5f < rect.y + rect.w * 0.5f;
		if (nowInside != inside)
		{
			inside = nowInside;
			Plate.enabled = inside;
		}
	}
}
