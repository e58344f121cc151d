using UnityEngine;

public class FM2_BonusLifeUpgrade : FM2_UpgradeBase
{
	[SerializeField]
	private int maxLifes = 1;

	/// <summary>
	/// How many extra lives can wait in the slots at once.
	/// </summary>
	public int MaxLifes
	{
		get
		{
			return maxLifes;
		}
	}
}
