using UnityEngine;

/// <summary>
/// An outfit (a helmet) as the market and the hero wear it: its texts, its prices per way of
/// getting it, and its perks, which are the helmet components on the same object. outfitPath is
/// the prefab's path under Resources ("_outfit/HELMET/&lt;name&gt;"), the outfit's key everywhere;
/// copies keep it.
/// </summary>
public class OutfitItem : MonoBehaviour
{
	private const string ANIM_NAME_IDLE = "idle";

	public string outfitName = string.Empty;
	public string outfitDesc = string.Empty;
	public string[] outfitDescList = new string[0];
	public string outfitPath = string.Empty;
	/// <summary>
	/// The ways of getting the outfit, with the amount for each at the same index in
	/// outfitAchiveTypeFactor (the price for GOLD and MONEY). A negative gold price marks a locked
	/// outfit.
	/// </summary>
	public OutfitItemAchieveType[] outfitAchiveType = new OutfitItemAchieveType[0];
	public float[] outfitAchiveTypeFactor = new float[0];

	[SerializeField]
	private float rewardChance = 0f;

	/// <summary>
	/// Weight of the outfit among the daily rewards; 0 keeps it out.
	/// </summary>
	public float RewardChance
	{
		get
		{
			return rewardChance;
		}
	}

	/// <summary>
	/// False, with value 0, when the outfit can't be had that way.
	/// </summary>
	public bool GetAchiveTypeData(OutfitItemAchieveType type, out float value)
	{
		for (int i = 0; i < outfitAchiveType.Length && i < outfitAchiveTypeFactor.Length; i++)
		{
			if (outfitAchiveType[i] == type)
			{
				value = outfitAchiveTypeFactor[i];
				return true;
			}
		}
		value = 0f;
		return false;
	}

	/// <summary>
	/// A copy to show, outside any parent.
	/// </summary>
	public OutfitItem BuildIcon()
	{
		OutfitItem icon = (OutfitItem)Instantiate(this);
		icon.name = name;
		return icon;
	}

	/// <summary>
	/// A copy on the interface's layer.
	/// </summary>
	public GameObject BuildUIIcon()
	{
		GameObject icon = BuildIcon().gameObject;
		int layer = LayerMask.NameToLayer("UI_Components");
		foreach (Transform t in icon.GetComponentsInChildren<Transform>(true))
		{
			t.gameObject.layer = layer;
		}
		return icon;
	}

	/// <summary>
	/// The local position that puts the given point of the outfit's bounds on its parent's origin.
	/// </summary>
	public Vector3 GetSnapPos(TextAnchor anchor)
	{
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		if (renderers.Length == 0)
			return Vector3.zero;

		Bounds bounds = renderers[0].bounds;
		for (int i = 1; i < renderers.Length; i++)
		{
			bounds.Encapsulate(renderers[i].bounds);
		}

		Vector3 point = bounds.center;
		switch (anchor)
		{
			case TextAnchor.UpperLeft: case TextAnchor.MiddleLeft: case TextAnchor.LowerLeft:
				point.x = bounds.min.x;
				break;
			case TextAnchor.UpperRight: case TextAnchor.MiddleRight: case TextAnchor.LowerRight:
				point.x = bounds.max.x;
				break;
		}
		switch (anchor)
		{
			case TextAnchor.UpperLeft: case TextAnchor.UpperCenter: case TextAnchor.UpperRight:
				point.y = bounds.max.y;
				break;
			case TextAnchor.LowerLeft: case TextAnchor.LowerCenter: case TextAnchor.LowerRight:
				point.y = bounds.min.y;
				break;
		}
		return transform.position - point;
	}

	/// <summary>
	/// Starts the outfit's own animation once it sits on its model.
	/// </summary>
	public void Initialize(bool firstInit)
	{
		if (firstInit)
			PlayAnimIdle();
	}

	/// <summary>
	/// Turns the perks on again for a new hero, as after a revival.
	/// </summary>
	public void LevelStart()
	{
		foreach (ComponentBase perk in GetComponents<ComponentBase>())
		{
			perk.Initialize(false);
		}
	}

	public void PlayAnimIdle()
	{
		ModelSheme model = GetComponentInChildren<ModelSheme>();
		if (model != null)
			model.PlayIfAnimationExist(ANIM_NAME_IDLE);
	}

	public void SetShader(Shader shader)
	{
		MaterialChanger.SetShader(gameObject, shader);
	}
}
