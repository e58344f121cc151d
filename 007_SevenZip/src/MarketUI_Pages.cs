/*
 * Manages the market's three page categories and switches the displayed page. SetCategory,
 * NextPage and PrevPage only choose selectedPage, and the last two also start the folding
 * animation and a sound. Fold_Animation does the swap: it moves the old page back under this
 * object, hides it, and shows the new page at currentPageTransform.
 */
using UnityEngine;

public class MarketUI_Pages : MonoBehaviour
{
    [SerializeField]
    private MarketUI_PagesCategory[] categories;

    [SerializeField]
    private Transform currentPageTransform;

    [SerializeField]
    private MarketUI_CategoryTitle categoryTitle;

    [SerializeField]
    private MarketUI_Folding foldingAnimation;

    [SerializeField]
    private MarketUI_Sounds sounds;

    private MarketUI_Page currentPage;

    private MarketUI_Page selectedPage;

    private MarketUI_PagesCategory currentCategory;

    private MarketUI_Pages.PagesCategoryType currentCategotyType;

    public int GetItemsToBuy(MarketUI_Pages.PagesCategoryType categoryType)
    {
        int num = 0;
        // The category order in the array is fixed: HEART maps to index 0, HELMET to 1 and any
        // other type to 2, the same mapping SetCategory uses.
        MarketUI_PagesCategory marketUI_PagesCategory = ((categoryType == MarketUI_Pages.PagesCategoryType.HEART) ? categories[0] : ((categoryType != MarketUI_Pages.PagesCategoryType.HELMET) ? categories[2] : categories[1]));
        for (int i = 0; i < marketUI_PagesCategory.GetPagesCount(); i++)
        {
            num += marketUI_PagesCategory.GetPage(i).GetItemsToBuy();
        }
        return num;
    }

    private void ValidateCategory()
    {
        if (currentCategory == null)
        {
            currentCategory = categories[0];
        }
    }

    /// <summary>
    /// Falls back to the first category and its first page when nothing has been swapped in yet, so
    /// paging works before any Fold_Animation.
    /// </summary>
    private void ValidatePage()
    {
        ValidateCategory();
        if (currentPage == null)
        {
            currentPage = currentCategory.GetPage(0);
        }
    }

    public void SetCategory(PagesCategoryType type)
    {
        currentCategotyType = type;
        currentCategory = ((type == PagesCategoryType.HEART) ? categories[0] : ((type != PagesCategoryType.HELMET) ? categories[2] : categories[1]));
        selectedPage = currentCategory.GetPage(0);
        StartFoldAnimation();
    }

    public void NextPage()
    {
        ValidatePage();
        // Page numbers wrap in GetPage, so going next on the last page returns to the first.
        selectedPage = currentCategory.GetPage(currentPage.Num + 1);
        StartFoldAnimation();
        foldingAnimation.StartAnimation(0.0f);
        sounds.NextPage();
    }

    public void PrevPage()
    {
        ValidatePage();
        selectedPage = currentCategory.GetPage(currentPage.Num - 1);
        StartFoldAnimation();
        foldingAnimation.StartAnimation(0.0f);
        sounds.PreviousPage();
    }

    private void StartFoldAnimation()
    {
        // Only logs the chosen category and page; it starts no animation.
        Debug.Log("Market Category = " + ((currentCategory != null) ? currentCategory.name : "null"));
        Debug.Log("Market Selected Page = " + ((selectedPage != null) ? selectedPage.name : "null"));
    }

    public void Fold_Animation()
    {
        if (currentPage != null)
        {
            currentPage.transform.parent = base.transform;
            currentPage.Hide();
        }
        if (selectedPage != null)
        {
            selectedPage.transform.parent = currentPageTransform;
            selectedPage.transform.localPosition = Vector3.zero;
            selectedPage.Show();
        }
        currentPage = selectedPage;
        categoryTitle.SetTitle(currentCategotyType);
    }

    public enum PagesCategoryType
    {
        HEART,
        HELMET,
        PURSE
    }
}
