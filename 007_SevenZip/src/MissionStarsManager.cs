using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the mission stars of the result screen: the star and its place under each mission icon
/// (one of each per icon slot, made once), the stars panel, and plays their sounds.
/// </summary>
public class MissionStarsManager : MonoBehaviour
{
	[SerializeField]
	private MissionStarsPanel starsPanelPrefab = null;
	[SerializeField]
	private MissionStarSlot starSlotPrefab = null;
	[SerializeField]
	private MissionStar starPrefab = null;
	[SerializeField]
	private AudioClip[] sounds = null;

	private MissionStarsPanel starsPanel = null;
	private Dictionary<int, MissionStarSlot> starSlots = new Dictionary<int, MissionStarSlot>();
	private Dictionary<int, MissionStar> stars = new Dictionary<int, MissionStar>();

	private static MissionStarsManager instance = null;

	public static MissionStarsManager Instance
	{
		get
		{
			if (instance == null)
				instance = FindObjectOfType(typeof(MissionStarsManager)) as MissionStarsManager;
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The panel stars fly into; start is the number of its star places, which the panel keeps at
	/// ten.
	/// </summary>
	public MissionStarsPanel CreateStarsPanel(int start, Transform root, Vector3 localPosition)
	{
		starsPanel = (MissionStarsPanel)Instantiate(starsPanelPrefab);
		starsPanel.SelfTransform.parent = root;
		starsPanel.SelfTransform.localPosition = localPosition;
		return starsPanel;
	}

	public MissionStarSlot CreateStarSlotForIcon(Transform parent, Vector3 localPosition, int slotId)
	{
		MissionStarSlot slot;
		if (!starSlots.TryGetValue(slotId, out slot) || slot == null)
		{
			slot = (MissionStarSlot)Instantiate(starSlotPrefab);
			starSlots[slotId] = slot;
		}
		slot.SelfTransform.parent = parent;
		slot.SelfTransform.localPosition = localPosition;
		return slot;
	}

	public MissionStar CreateStarForIcon(Transform parent, Vector3 localPosition, int slotId)
	{
		MissionStar star;
		if (!stars.TryGetValue(slotId, out star) || star == null)
		{
			star = (MissionStar)Instantiate(starPrefab);
			stars[slotId] = star;
		}
		star.SelfTransform.parent = parent;
		star.SelfTransform.localPosition = localPosition;
		return star;
	}

	/// <summary>
	/// Without a panel the star stays where it is.
	/// </summary>
	public void PlayStarFlyFromIconSlot(int slotId, MissionStar star)
	{
		if (starsPanel != null)
			starsPanel.PlayStarFlyFromIconSlot(slotId, star);
	}

	public void PlaySoundByIndex(int index)
	{
		if (sounds == null || index < 0 || index >= sounds.Length || sounds[index] == null)
			return;
		if (audio == null)
			gameObject.AddComponent<AudioSource>();
		audio.PlayOneShot(sounds[index]);
	}
}
