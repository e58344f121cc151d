using UnityEngine;

/// <summary>
/// The location's high score plate in the main menu. MoveDown slides it down out of the way, for
/// example when the leaderboard opens; it comes back at its place when it is enabled again.
/// </summary>
public class GUI_LocationHighScore : MonoBehaviour
{
	private static GUI_LocationHighScore instance;

	[SerializeField]
	private Vector3 downOffset = new Vector3(0f, -10f, 0f);

	private Interpolator inter;

	private Vector3 normalPos;

	/// <summary>
	/// Does nothing where there is no plate.
	/// </summary>
	public static void MoveDown()
	{
		if (instance == null)
		{
			return;
		}
		instance.inter.SetFrom(instance.transform.localPosition);
		instance.inter.SetTo(instance.normalPos + instance.downOffset);
		instance.inter.SetState(InterpolationState.Hide);
		instance.inter.Play();
	}

	private void Awake()
	{
		instance = this;
		inter = GetComponent<Interpolator>();
		normalPos = transform.localPosition;
	}

	private void OnEnable()
	{
		transform.localPosition = normalPos;
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
