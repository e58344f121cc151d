/*
 * Holds the market's slot transforms and category buttons, refreshes them together and keeps one
 * slot active at a time.
 */
using UnityEngine;

public class MarketUI_Slots : MonoBehaviour
{
	[SerializeField]
	private Transform[] slots;

	[SerializeField]
	private MarketUI_CategoryButton[] categoryButtons;

	public Vector3 GetSlotPosition(int index)
	{
		// Out-of-range indexes are clamped: with six slots, index 9 returns the last slot and -1
		// the first.
		return this.slots[Mathf.Clamp(index, 0, this.slots.Length - 1)].position;
	}

	public MarketUI_Slot GetSlot(int index)
	{
		return this.slots[Mathf.Clamp(index, 0, this.slots.Length - 1)].GetComponent<MarketUI_Slot>();
	}

	public void UpdateSlots()
	{
		Transform[] array = this.slots;
		for (int i = 0; i < array.Length; i++)
		{
			Transform transform = array[i];
			transform.GetComponent<MarketUI_Slot>().UpdateInfo();
		}
		MarketUI_CategoryButton[] array2 = this.categoryButtons;
		for (int j = 0; j < array2.Length; j++)
		{
			MarketUI_CategoryButton marketUI_CategoryButton = array2[j];
			marketUI_CategoryButton.UpdateItemsToBuy();
		}
	}

	public void SetActiveSlot(MarketUI_Slot activeSlot)
	{
		Transform[] array = this.slots;
		for (int i = 0; i < array.Length; i++)
		{
			Transform transform = array[i];
			MarketUI_Slot component = transform.GetComponent<MarketUI_Slot>();
			// Every slot is called, so passing a slot that is not in the array, or null,
			// deactivates all of them.
			component.SetActive(component == activeSlot);
		}
	}
}
