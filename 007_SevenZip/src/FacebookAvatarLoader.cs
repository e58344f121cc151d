/*
 * Keeps one loader component alive, created on demand on the first camera's GameObject.
 */
using UnityEngine;

public class FacebookAvatarLoader : MonoBehaviour
{
	private static FacebookAvatarLoader instance;

	public static FacebookAvatarLoader Instance
	{
		get
		{
			if (instance == null)
			{
				// Awake runs during AddComponent and assigns instance, so the getter returns the
				// new component.
				Camera.allCameras[0].gameObject.AddComponent<FacebookAvatarLoader>();
			}
			return instance;
		}
		private set
		{
			instance = value;
		}
	}

	private void Awake()
	{
		// destroy dublicate
		if (instance != null)
		{
			Destroy(this);
			return;
		}

		instance = this;
	}
}
