/*
 * Shows a coin reward as digit sprites followed by a coin icon, or shows the na label when the
 * amount is zero. A negative amount is shown by its magnitude.
 */
using UnityEngine;

public class LBRecordReward : MonoBehaviour 
{
	#region Properties

	[SerializeField]
	private Digit[] digits;

	[SerializeField]
	private Transform coin;

	[SerializeField]
	private Transform parent;

	[SerializeField]
	private exSpriteFont na;
	
	#endregion
	
	#region Methods
	
	public void SetCoins(int coins)
	{
		coins = MathUtil.Abs(coins);

		if (coins == 0)
		{
			parent.gameObject.SetActiveRecursively(false);
			na.enabled = true;
		}
		else
		{
			na.enabled = false;
			parent.gameObject.SetActiveRecursively(true);

			var str = coins.ToString();

			// A number with more digits than there are slots keeps its leading digits, so 123456
			// in five slots shows 12345.
			if (str.Length > digits.Length)
				str = str.Remove(digits.Length);
			
			// Here digits are written most significant first, starting at slot 0, and unused slots
			// are blended out.
			for (int i = 0; i < str.Length; ++i)
			{
				digits[i].SetBlend(false, 0.3f);
				digits[i].SetNumber(int.Parse(str[i].ToString()), true);
			}

			for (int i = str.Length; i < digits.Length; ++i)
			{
				digits[i].SetBlend(true, 0f);
			}

			var newPos = coin.localPosition;
			// The coin is placed 0.35 per digit plus 0.05 to the right of the first digit, so
			// three digits put it at the first digit's x plus 1.1.
			newPos.x = digits[0].transform.localPosition.x + 0.35f * str.Length + 0.05f;
			coin.localPosition = newPos;
		}
	}

	public void Hide()
	{
		na.enabled = false;
		parent.gameObject.SetActiveRecursively(false);
	}

	#endregion
}
