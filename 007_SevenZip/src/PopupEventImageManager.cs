/*
 * Puts changeImage on changeMaterial as its main texture at Start, and clears that texture on
 * destroy, when a material is set.
 */
using UnityEngine;

public class PopupEventImageManager : MonoBehaviour
{
	[SerializeField]
	private Material changeMaterial;

	[SerializeField]
	private Texture2D changeImage;

	private void Start()
	{
		if (changeMaterial != null)
		{
			changeMaterial.mainTexture = changeImage;
		}
	}

	private void OnDestroy()
	{
		if (changeMaterial != null)
		{
			changeMaterial.mainTexture = null;
		}
	}
}
