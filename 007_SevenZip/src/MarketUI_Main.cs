/*
 * Keeps the store's product info in step with whether in-app payments are possible and, when the
 * flag is set, registers every scene sprite and sprite font with every sprite manager once the
 * market is open.
 */
using UnityEngine;

public class MarketUI_Main : MonoBehaviour
{
    [SerializeField]
    private FM_Store store;

    [SerializeField]
    private bool forceUpdateCommitList;

    [SerializeField]
    private MarketUI_Opening opening;

    private bool canBuy;

    private int time;

    private void ReceiveItems()
    {
        // canBuy flips only when it disagrees with the payment flag, and products are requested
        // only when it changes to true.
        if (this.canBuy != InAppPurchase.CanMakePayments)
        {
            canBuy = !canBuy;
            if (canBuy)
            {
                store.ReceiveItemsInfoFromAppStore();
            }
        }
    }

    private void Start()
    {
        ReceiveItems();
    }

    private void Update()
    {
        // Polls about every ten seconds, on the first frame whose whole-second time is a multiple
        // of 10 and later than the last poll, e.g. at 10.02 and then at 20.01; Start covers second
        // 0.
        if (((int)Time.time % 10) == 0 && time < (int)Time.time)
        {
            ReceiveItems();
            time = (int)Time.time;
        }
    }

    private int commitListCreated;

    private void LateUpdate()
    {
        if (!forceUpdateCommitList)
        {
            return;
        }
        if (opening != null && !opening.IsOpened())
        {
            return; 
        }
        if (commitListCreated > 1)
        {
            return;
        }
        // The first qualifying frame only advances the counter, so registration starts on the next
        // frame.
        if (commitListCreated < 1)
        {
            ++commitListCreated;
            return;
        }
        exSpriteMng[] managers = (exSpriteMng[])FindObjectsOfType(typeof(exSpriteMng));
        exSprite[] sprites = (exSprite[])FindObjectsOfType(typeof(exSprite));
        exSpriteFont[] fonts = (exSpriteFont[])FindObjectsOfType(typeof(exSpriteFont));
        foreach (exSpriteMng manager in managers)
        {
            foreach (exSprite go in sprites)
            {
                manager.AddToCommitList(go);
            }
            foreach (exSpriteFont go in fonts)
            {
                manager.AddToCommitList(go);
            }
        }
    }
}
