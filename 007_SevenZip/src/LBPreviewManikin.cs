/*
 * Singleton that dresses the preview manikin in the helmet item found by path, using the default
 * helmet item when the lookup returns null. It then moves every child transform, inactive ones
 * included, onto the UI_Components layer.
 */
using UnityEngine;

public class LBPreviewManikin : MonoBehaviour 
{
	#region Properties

	[SerializeField]
	private PerseyManikin manikin;

	#endregion
	
	#region Accessors

	public static LBPreviewManikin Instance
	{
		get;
		private set;
	}

	#endregion

	#region MonoBehaviour functions

	void Awake()
	{
		Instance = this;
	}

	#endregion

	#region Methods

	public void Show(string helmetPath)
	{
		var item = OutfitManager.GetItemByPath(helmetPath);

		if (item == null)
			item = OutfitManager.GetItemByPath("_outfit/HELMET/!default");

		// The built icon item, not the looked-up item itself, is what the manikin wears.
		OutfitItem helmet = item.BuildIcon();
		
		manikin.SetHelmet(helmet);

		var layer = LayerMask.NameToLayer("UI_Components");
			
		foreach(var transform in GetComponentsInChildren<Transform>(true))
			transform.gameObject.layer = layer;
	}

	#endregion
}
