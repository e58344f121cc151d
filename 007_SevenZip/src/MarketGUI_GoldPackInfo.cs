/*
 * Lays out a gold pack's coin amount and coin sprite as a centred pair, formats the amount with
 * thousands separators, and switches between two renderer groups depending on whether a percentage
 * bonus is shown. FirstInit caches meshes and transforms lazily, so SetInfo works even if it runs
 * before Start.
 */
using UnityEngine;

public class MarketGUI_GoldPackInfo : MonoBehaviour
{
	private const float x_offset = 0.025f;
	private const float meshes_offset = 0.05f;

	[SerializeField] Transform coinSprite;
	[SerializeField] FontDrawer textCoins;
	[SerializeField] FontDrawer textPersent;
	[SerializeField] Renderer[] withPersent;
	[SerializeField] Renderer[] withoutPersent;
	FontDrawer[] descriptionText;

	Mesh mesh1;
	Mesh mesh2;
	Transform t1;
	Transform t2;

	void FirstInit ()
	{
		if (mesh1 == null)
		{
			mesh1 = textCoins.GetComponent<MeshFilter> ().sharedMesh;
			mesh2 = coinSprite.GetComponent<MeshFilter> ().sharedMesh;
			t1 = textCoins.transform;
			t2 = coinSprite;

			// The description drawers are taken from the withoutPersent renderers, so both arrays
			// must line up.
			descriptionText = new FontDrawer[withoutPersent.Length];
			for (int i = 0; i < descriptionText.Length; i ++)
			{
				descriptionText[i] = withoutPersent[i].GetComponent<FontDrawer>();
			}
		}
	}

	void Start ()
	{
		FirstInit ();
	}

	/// <summary>
	/// Scans right to left, keeping only digits and '.', and inserts a comma after every three
	/// integer digits. "1234567" gives "1,234,567". When a '.' is present, the counter starts at 0
	/// because the '.' itself is counted, so "1234.5" gives "1,234.5". Other characters, such as a
	/// minus sign, are dropped.
	/// </summary>
	public static string MakeSpaces (string s)
	{
		string text = string.Empty;

		bool firstPartCopying = s.IndexOf('.') > -1;
		int charCount = s.Length - 1;
		int counter = firstPartCopying ? 0 : 1;

		for (; charCount >= 0; charCount--)
		{
			if (s[charCount] >= '0' && s[charCount] <= '9' || s[charCount] == '.')
			{
				if (s[charCount] == '.')
				{
					firstPartCopying = false;
				}

				text = s[charCount] + text;

				if (!firstPartCopying)
				{
					if (counter == 3 && charCount > 0)
					{
						text = ',' + text;
						counter = 0;
					}
					counter++;
				}
			}
		}
		return text;
	}

	public void SetInfo (int coins, int persent)
	{
		// A zero or negative percentage hides the percent group and shows the description group.
		SetInfo (coins, persent.ToString () + '%', persent > 0);
	}

	public void SetInfo (int coins, string persentText, bool persentEnabled = true)
	{
		FirstInit ();

		textCoins.Text = MakeSpaces (coins.ToString ());
		textPersent.Text = persentText;

		Bounds m1 = mesh1.bounds;
		Bounds m2 = mesh2.bounds;
		Vector3 p1 = t1.localPosition;
		Vector3 p2 = t2.localPosition;

		// The text sits on the left and the coin on the right. Their combined width plus a 0.05
		// gap is centred on 0, and both are then shifted by x_offset.
		float widthSummary = m1.size.x + m2.size.x + meshes_offset;
		float center = widthSummary * 0.5f;
		float left = -center;

		p1.x = left + m1.size.x * 0.5f + m1.center.x + x_offset;
		p2.x = center - m2.size.x * 0.5f - m2.center.x + x_offset;

		t1.localPosition = p1;
		t2.localPosition = p2;

		foreach (Renderer rendererT in withPersent)
		{
			rendererT.enabled = persentEnabled;
		}

		foreach (Renderer rendererT in withoutPersent)
		{
			rendererT.enabled = !persentEnabled;
		}
	}

	/// <summary>
	/// Needs FirstInit to have run first, through Start or SetInfo. line1 goes to the second
	/// drawer.
	/// </summary>
	public void SetTextDescription (string line1, string line2)
	{
		descriptionText [1].Text = line1;
		descriptionText [0].Text = line2;
	}
}
