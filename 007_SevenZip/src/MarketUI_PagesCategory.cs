/*
 * Holds one category's pages in order, numbers them by index in Awake, and returns pages with
 * single-step wraparound.
 */
using System.Collections.Generic;
using UnityEngine;

public class MarketUI_PagesCategory : MonoBehaviour
{
    [SerializeField]
    private MarketUI_Page[] pages;

    public MarketUI_Page GetPage(int index)
    {
        // With 3 pages, any negative index gives page 2 and any index above 2 gives page 0.
        if (index < 0)
        {
            index = pages.Length - 1;
        }
        else if (index > pages.Length - 1)
        {
            index = 0;
        }
        return pages[index];
    }

    public int GetPagesCount()
    {
        return pages.Length;
    }

    public void AddPage(MarketUI_Page page)
    {
        List<MarketUI_Page> list = new List<MarketUI_Page>(pages);
        list.Add(page);
        pages = list.ToArray();
        page.transform.parent = this.transform;
    }

    private void Awake()
    {
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].Num = i;
        }
    }
}
