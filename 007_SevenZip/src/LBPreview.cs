/*
 * Singleton panel that shows the details of one leaderboard entry. Show activates the panel,
 * registers its close button with BoxButtonListener using the value 5, dresses the manikin in the
 * given helmet, and displays the name and record. Hide unregisters that button and deactivates the
 * panel, so each Show should be matched by a Hide.
 */
using UnityEngine;

public class LBPreview : MonoBehaviour 
{
	#region Properties

	[SerializeField]
	private exSpriteFont username;

	[SerializeField]
	private exSpriteFont notRecord;

	[SerializeField]
	private exSprite dot;

	[SerializeField]
	private Digit[] millisecondsDigits;

	[SerializeField]
	exSprite sSprite;

	#endregion

	#region Accessors

	public static LBPreview Instance
	{
		get;
		private set;
	}

	#endregion

	#region MonoBehaviour fucntions

	void Awake()
	{
		Instance = this;
	}

	#endregion

	#region Methods

	public void Show(string helmetPath, string userName, long milliseconds)
	{
		if (!gameObject.active)
			gameObject.SetActiveRecursively(true);

		BoxButtonListener.GetInstance().AddButton(LBPreivewButton.Instance, 5);

		LBPreviewManikin.Instance.Show(helmetPath);

		// A name longer than 20 characters keeps only its first 20.
		if (userName.Length > 20)
			userName = userName.Substring(0, 20);

		username.text = userName;
		username.ForceUpdateMesh(username.GetComponent<MeshFilter>().sharedMesh);

		ShowRecord(milliseconds);
	}

	public void Hide()
	{
		BoxButtonListener.GetInstance().RemoveButton(LBPreivewButton.Instance);

		gameObject.SetActiveRecursively(false);
	}

	void ShowRecord(long milliseconds)
	{
		// The record is capped at six digits, so 1234567 is shown as 999999.
		if (milliseconds > 999999)
			milliseconds = 999999;

		// Zero means no record: the placeholder text appears, and every digit, the dot and the
		// suffix sprite are hidden.
		bool noRecord = milliseconds == 0;

		notRecord.enabled = noRecord;

		sSprite.enabled = dot.enabled = !noRecord;

		foreach (var digit in millisecondsDigits)
		{
			digit.Sprite.enabled = !noRecord;
		}

		if (!noRecord)
		{
			long remaining = milliseconds;
			int i = 0, max = millisecondsDigits.Length;

			// Digits are written from the least significant slot upward, so 4520 sets slots 0 to 3
			// to 0, 2, 5 and 4. Any slots left over are set to 0 with blend on.
			while (remaining > 0 && i < max)
			{
				long digit = remaining % 10;
				remaining = remaining / 10;

				millisecondsDigits[i].SetBlend(false, 0.3f);
				millisecondsDigits[i].SetNumber((int)digit, false);

				++i;
			}

			while (i < max)
			{
				millisecondsDigits[i].SetBlend(true, 0.3f);
				millisecondsDigits[i].SetNumber(0, false);

				++i;
			}
		}
	}

	#endregion
}
