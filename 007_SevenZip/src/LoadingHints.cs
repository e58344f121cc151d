using UnityEngine;

/// <summary>
/// The hints shown while a run loads: one of its children, picked at random, is shown until the
/// main thread is ready.
/// </summary>
public class LoadingHints : MonoBehaviour
{
	private static LoadingHints instance;

	public static LoadingHints Instance
	{
		get { return instance; }
	}

	public void MainThreadReady()
	{
		gameObject.SetActiveRecursively(false);
	}

	private void Awake()
	{
		instance = this;
		int count = transform.childCount;
		if (count == 0)
		{
			return;
		}
		int shown = Random.Range(0, count);
		for (int i = 0; i < count; i++)
		{
			transform.GetChild(i).gameObject.SetActiveRecursively(i == shown);
		}
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
