using UnityEngine;

/// <summary>
/// The hero animated in the main menu background. Hidden with gcControl, it also frees the memory
/// the menu no longer uses.
/// </summary>
public class MenuBgAnim : MonoBehaviour
{
	[SerializeField]
	private ModelSheme persey;

	public void OnShow()
	{
		gameObject.SetActiveRecursively(true);
		persey.Play();
	}

	public void OnHide(bool gcControl)
	{
		persey.CurAnimStop();
		gameObject.SetActiveRecursively(false);
		if (gcControl)
		{
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
	}
}
