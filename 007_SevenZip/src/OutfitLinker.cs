using UnityEngine;

/// <summary>
/// The place on a model where an outfit is worn. It starts with a copy of the outfit worn in its
/// type's slot, and SetOutfitInstance puts another in its place.
/// </summary>
public class OutfitLinker : MonoBehaviour
{
	[SerializeField]
	private OutfitType outfitType = OutfitType.HELMET;

	private OutfitItem instance = null;

	void Start()
	{
		if (instance == null)
		{
			OutfitItem worn = OutfitManager.GetOutfitInTypeSlot(outfitType);
			if (worn != null)
				SetOutfitInstance(worn.BuildIcon());
		}
	}

	/// <summary>
	/// Takes the outfit object as it is (a copy, not a prefab); the one worn before is destroyed.
	/// </summary>
	public void SetOutfitInstance(OutfitItem item)
	{
		if (instance != null)
			Destroy(instance.gameObject);

		instance = item;
		Transform t = item.transform;
		t.parent = transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.gameObject.layer = gameObject.layer;
		item.Initialize(true);
	}
}
