using UnityEngine;

public class StadionStart : MonoBehaviour
{
	/// <summary>
	/// Unused by the shown code.
	/// </summary>
	private const float LENGTH_END = 15f;

	// Update is called once per frame
	void Update ()
	{
	}
}
