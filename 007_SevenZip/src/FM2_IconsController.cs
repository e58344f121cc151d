/*
 * Holds editor-assigned icon prefabs and clones one by index, returning null for an out-of-range
 * index or an empty slot.
 */
using UnityEngine;

public class FM2_IconsController : MonoBehaviour 
{
	[SerializeField]
	FM2_Icon[] 			icons;

	public FM2_Icon MakeIcon(int index)
	{
		if(index < 0 || index >= icons.Length)
			return null;

		return icons[index] != null ? ((GameObject)Instantiate(icons[index].gameObject)).GetComponent<FM2_Icon>() : null;
	}

	public int Count
	{
		get
		{
			return icons != null ? icons.Length : 0;
		}
	}
}
