using UnityEngine;

/// <summary>
/// One star place in the stars panel.
/// </summary>
public class MissionStarSlotInPanel : MonoBehaviour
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
}
