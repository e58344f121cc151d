using UnityEngine;

public class FM2_QuickStartUpgrade : FM2_UpgradeBase
{
	[SerializeField]
	private float distance = 200f;

	/// <summary>
	/// Meters the bull carries the hero at the start.
	/// </summary>
	public float Distance
	{
		get
		{
			return distance;
		}
	}
}
