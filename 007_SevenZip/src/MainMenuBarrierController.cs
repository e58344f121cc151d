/*
 * Keeps a scene-wide instance that refreshes the best-time display of every assigned barrier in
 * one call, in array order. The instance is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;

public class MainMenuBarrierController : MonoBehaviour
{
	[SerializeField]
	private MainMenuBarrier[] barriers;

	/// INSTANCE
	private static MainMenuBarrierController instance = null;
	public static MainMenuBarrierController Instance { get { return instance; } }

	void OnDestroy()
	{
		instance = null;
	}

	void Awake()
	{
		instance = this;
	}

	public void UpdateProgress()
	{
		int len = barriers.Length;
		for (int i = 0; i < len;i++)
		{
			barriers[i].UpdateProgress();
		}
	}
}
