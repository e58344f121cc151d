/*
 * Shows the player's weekly time on the preloaded location as a row of digit sprites, or a
 * server-problems label when no network connection exists. Show enables the child sprites, chooses
 * a state from the connection, and enables the component so that Update runs. Update calls
 * ChangeState only when the connection-based state differs from the stored one. Hide sets the
 * state to Hide and disables the component, which stops the per-frame check.
 */
using UnityEngine;

public class LBRecordNumber : MonoBehaviour 
{
	#region Enum LBESRecordtState
	private enum LBESRecordtState
	{
		Hide = 0,
		ShowRecord,
		ShowServerProblems
	}
	#endregion

	#region Properties

	[SerializeField] Digit[] millisecondsDigits;

	[SerializeField] exSprite bestColon;

	[SerializeField] exSprite secSprite;

	[SerializeField] exSpriteFont notRecord;

	[SerializeField] exSpriteFont serverProblems;

	/// <summary>
	/// Starts as Hide, the enum's zero value, until ChangeState assigns a real state.
	/// </summary>
	LBRecordNumber.LBESRecordtState state;

	#endregion

	#region Methods

	private void SetTime(long secondsRunning)
	{
		// The value is capped at six digits and written from the least significant slot upward, so
		// 307 fills slots 0 to 2 with 7, 0 and 3 and blends the remaining slots as zeros.
		if (secondsRunning > 999999)
			secondsRunning = 999999;

		long remaining = secondsRunning;
		int i = 0, max = millisecondsDigits.Length;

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

	public void Show()
	{
		var sprites = GetComponentsInChildren<exSprite>();

		foreach (var sprite in sprites)
			sprite.enabled = true;

		ChangeState();

		enabled = true;
	}

	public void Hide()
	{
		var sprites = GetComponentsInChildren<exSprite>();

		foreach (var sprite in sprites)
			sprite.enabled = true;

		state = LBRecordNumber.LBESRecordtState.Hide;

		enabled = false;
	}

	private void ChangeState()
	{
		// The state is stored before the sprites are switched, so Update then sees a matching
		// state.
		if (ObteTix.Content.NetworkHandler.ConnectionExists)
		{
			state = LBRecordNumber.LBESRecordtState.ShowRecord;

			ShowRecord();
			
			serverProblems.enabled = false;  
		}
		else
		{
			state = LBRecordNumber.LBESRecordtState.ShowServerProblems;

			serverProblems.enabled = true;
			
			HideRecord();
		}
	}

	private void ShowRecord()
	{
		// A value of zero or less counts as no record and shows the placeholder instead of digits.
		long secondsRunning = Client.Instance.WeekTimeOnLocation(LocationManager.GetPreloadedLocation());

		if (secondsRunning > 0)
		{
			foreach (var digit in millisecondsDigits)
			{
				digit.Sprite.enabled = true;
			}
			
			bestColon.enabled = secSprite.enabled = true;
			
			SetTime(secondsRunning);

			notRecord.enabled = false;
		}
		else
		{
			foreach (var digit in millisecondsDigits)
			{
				digit.Sprite.enabled = false;
			}
			
			bestColon.enabled = secSprite.enabled = false;

			notRecord.enabled = true;
		}
	}
	
	private void HideRecord()
	{
		foreach (var digit in millisecondsDigits)
		{
			digit.Sprite.enabled = false;
		}
		
		// Hides the digits, colon and seconds sprite as well as the placeholder, leaving only the
		// server-problems label visible.
		secSprite.enabled = bestColon.enabled = false;

		notRecord.enabled = false;
	}

	#endregion

	#region MonoBehaviour functions

	void Update()
	{
		var oldState = state;
		// Update can only compute ShowRecord or ShowServerProblems, never Hide.
		var newState = ObteTix.Content.NetworkHandler.ConnectionExists ? 
			LBRecordNumber.LBESRecordtState.ShowRecord : LBRecordNumber.LBESRecordtState.ShowServerProblems;
		
		// Running ChangeState only when the state switches avoids re-reading the time and
		// rewriting the digits on every frame.
		if (oldState != newState)
		{
			ChangeState();
		}
	}
	#endregion
}
