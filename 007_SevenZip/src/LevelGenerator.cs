using System.Collections;
using UnityEngine;

/// <summary>
/// A mission's generator: the coins the mission holds, against which its stars are counted, and
/// the end of the mission's run.
/// </summary>
public class LevelGenerator : MonoBehaviour
{
	[SerializeField]
	private int coinsCount;

	public int CoinsCount
	{
		get { return coinsCount; }
	}

	/// <summary>
	/// Shows the game-over menu after the delay, in seconds of game time.
	/// </summary>
	public void ShowMenu(float delay)
	{
		StartCoroutine(ShowMenuAfter(delay));
	}

	private IEnumerator ShowMenuAfter(float delay)
	{
		yield return new WaitForSeconds(delay);
		GameOverMenu.Show(string.Empty);
	}
}
