using UnityEngine;

/// <summary>
/// The empty star place under a mission's icon.
/// </summary>
public class MissionStarSlot : MonoBehaviour
{
	private Transform selfTransform;

	public Transform SelfTransform
	{
		get
		{
			if (selfTransform == null)
				selfTransform = transform;
			return selfTransform;
		}
	}

	public bool IsVisible
	{
		set
		{
			gameObject.active = value;
		}
	}
}
