using UnityEngine;

/// <summary>
/// The game scene's link to the saved game: before a won level ends, the player's state is saved
/// so the coins just carried to the shop are not lost.
/// </summary>
public class ClientSceneListener : MonoBehaviour
{
	private static ClientSceneListener instance;

	public static ClientSceneListener Instance
	{
		get { return instance; }
	}

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	public void BeforeLevelEndEvent()
	{
		Game_iCloudManager.GetInstance().SaveState();
	}
}
