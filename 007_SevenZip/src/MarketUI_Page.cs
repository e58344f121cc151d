/*
 * Shows or hides one market page by scaling it to one or zero. When shown, it binds its item
 * transforms to slots by index, and each frame while enabled it moves every item onto the position
 * of its slot.
 */
using UnityEngine;

public class MarketUI_Page : MonoBehaviour
{
    [SerializeField]
    private Transform[] items;

    [SerializeField]
    private MarketUI_Slots slots;

    public int Num
    {
        get;
        set;
    }

    public void SetSlots(MarketUI_Slots slots)
    {
        this.slots = slots;
    }

    public void SetItems(Transform[] items)
    {
        this.items = items;
    }

    public int GetItemsToBuy()
    {
        int num = 0;
        // Counts the items whose CanBuy returns true; each item transform is expected to carry a
        // MarketUI_Item.
        for (int i = 0; i < items.Length; i++)
        {
            MarketUI_Item component = items[i].GetComponent<MarketUI_Item>();
            if (component.CanBuy())
            {
                num++;
            }
        }
        return num;
    }

    public void Show()
    {
        base.transform.localScale = Vector3.one;
        // Enabling matters because LateUpdate runs only on enabled components, so hidden pages
        // stop moving their items.
        base.enabled = true;
        for (int i = 0; i < items.Length; i++)
        {
            MarketUI_Item component = items[i].GetComponent<MarketUI_Item>();
            if (component != null)
            {
                MarketUI_Slot slot = slots.GetSlot(i);
                component.ConnectWithSlot(slot);
                slot.SetActive(true);
            }
        }
        slots.GetSlot(0).Pressed(false);
    }

    public void Hide()
    {
        base.transform.localScale = Vector3.zero;
        base.enabled = false;
    }

    private void Awake()
    {
        // Pages start hidden until Show is called.
        Hide();
    }

    private void LateUpdate()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].position = slots.GetSlotPosition(i);
        }
    }
}
