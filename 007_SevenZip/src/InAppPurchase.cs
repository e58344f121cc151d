/*
 * Wraps the Google Play billing plugin in a static API for loading store data, buying and
 * restoring purchases. A static field runs InitGoogleIAB the first time the class is used; it
 * subscribes handlers to GoogleIABManager events and starts billing. ReceiveItemsInfo and
 * RestorePurchases query the inventory, and ProductListReceived replays owned purchases and fills
 * the waiting items. Buy registers a callback for each product ID and starts a purchase; on
 * success it reaches RunEvent either directly or after consumption. canRequestPurchases allows one
 * query at a time, and _purchasedItem allows one purchase at a time.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public static class InAppPurchase {
    public delegate void PurchaseEvent(string productId, string purchaseToken);

    private static bool eventsEnabled = false;

    //parent's items for readding to receivedItems
    private static List<AppStoreItem> receivedItems = null;

    private static bool googleIAB_inited = false;
    private static bool canMakePayments = false;

    public static bool CanMakePayments {
        get {
            InitGoogleIAB();
            return canMakePayments;
        }
    }

    /// <summary>
    /// False from RestorePurchases until RestoreFailed or RestoreFinish sets it back.
    /// </summary>
    private static bool restorePurchasesCompleted = true;

    /// <summary>
    /// Static field initializer, so InitGoogleIAB runs when the class is first initialized; the
    /// stored value is not read anywhere.
    /// </summary>
    private static int _initIAB = InitGoogleIAB();

    private static bool checkedIAB = false;
    /// <summary>
    /// Starts billing at most once: googleIAB_inited is set right after init, so later calls only
    /// return 0. The int return type lets it initialize _initIAB.
    /// </summary>
    private static int InitGoogleIAB() {
        if (!checkedIAB && !googleIAB_inited)
        {
            EnableEvents();

            GoogleIAB.init(
                "YOUR_GOOGLE_PLAY_PUBLIC_KEY"
                );

            googleIAB_inited = true;
        }
        return 0;
    }

    /// <summary>
    /// Cleared when a query is sent and set again at the end of ProductListReceived, so only one
    /// query is pending at a time.
    /// </summary>
    private static bool canRequestPurchases = true;

    private static void EnabledIAB() {
        Debug.Log("Payments available !");
        canMakePayments = true;
        checkedIAB = true;

        EnableEvents();
    }

    private static void DisabledIAB(string error) {
        Debug.Log("Payments unavailable = " + error);
        canMakePayments = false;
        checkedIAB = true;
    }

    private static void Log(string title, string message) {
        Debug.Log("[InAppPurchase][" + title + "] - " + message);
    }

    private static void Error(string title, string message) {
        Debug.LogWarning("[InAppPurchase][" + title + "] - " + message);
    }

    private static void Warning(string title, string message) {
        Debug.LogWarning("[InAppPurchase][" + title + "] - " + message);
    }


    public static bool RestorePurchaseCompeted {
        get {
            return restorePurchasesCompleted;
        }
    }

    /// <summary>
    /// Each handler is removed before it is added, so it is never subscribed twice; purchase
    /// failures and consume failures both go to PurchaseFailed.
    /// </summary>
    private static void EnableEvents() {
        if (!eventsEnabled) {
            eventsEnabled = true;

            GoogleIABManager.billingSupportedEvent -= EnabledIAB;
            GoogleIABManager.billingSupportedEvent += EnabledIAB;

            GoogleIABManager.billingNotSupportedEvent -= DisabledIAB;
            GoogleIABManager.billingNotSupportedEvent += DisabledIAB;

            GoogleIABManager.queryInventorySucceededEvent -= ProductListReceived;
            GoogleIABManager.queryInventorySucceededEvent += ProductListReceived;

            GoogleIABManager.queryInventoryFailedEvent -= RestoreFailed;
            GoogleIABManager.queryInventoryFailedEvent += RestoreFailed;

            GoogleIABManager.purchaseSucceededEvent -= PurchaseStepSuccessful;
            GoogleIABManager.purchaseSucceededEvent += PurchaseStepSuccessful;

            GoogleIABManager.consumePurchaseSucceededEvent -= PurchaseSuccessful;
            GoogleIABManager.consumePurchaseSucceededEvent += PurchaseSuccessful;

            GoogleIABManager.purchaseFailedEvent -= PurchaseFailed;
            GoogleIABManager.purchaseFailedEvent += PurchaseFailed;

            GoogleIABManager.consumePurchaseFailedEvent -= PurchaseFailed;
            GoogleIABManager.consumePurchaseFailedEvent += PurchaseFailed;
        }
    }

    public static void ReceiveItemsInfo(AppStoreItem[] items) {
        InitGoogleIAB();
        // Spins for up to about three seconds on the calling thread, stopping early once
        // canMakePayments is true; the caller is blocked meanwhile.
        DateTime now = DateTime.Now;
        do {
            if (canMakePayments)
                break;
        } while ((DateTime.Now - now).TotalSeconds < 3);

        Log("ReceiveItemsInfo", "items.Count = " + (items != null ? items.Length : 0));

        // Null or empty input returns here without changing any state.
        if (items == null || items.Length < 1)
            return;
        
        // Saved so RestorePurchases can query the same IDs later; null entries are skipped below.
        savedCollectedItems = items;
        List<string> ids = new List<string>();
        receivedItems = new List<AppStoreItem>();
        foreach (AppStoreItem item in items) {
            if (item != null) {
                ids.Add(item.ID);
                receivedItems.Add(item);
                Log("ReceiveItemsInfo", "items id = " + item.ID);
            }
        }

        // When a query is already pending, no new one is sent, but receivedItems has still been
        // replaced and is matched by the pending result.
        if (canRequestPurchases) {
            canRequestPurchases = false;
            GoogleIAB.queryInventory(ids.ToArray());
        }
    }

    /// <summary>
    /// Set once store data has been copied into the items; Buy refuses to start before that.
    /// </summary>
    private static bool productsReceived = false;

    public static bool IsProductsReceived {
        get {
            return productsReceived;
        }
    }

    private static AppStoreItem[] savedCollectedItems = null;

    /// <summary>
    /// True only while ProductListReceived replays already owned purchases, so code reached from
    /// there can tell a restore from a new purchase.
    /// </summary>
    private static bool isRestoredPurchase = false;

    public static bool IsRestoredPurchase {
        get {
            return isRestoredPurchase;
        }
    }

    private static int countToTryGet = 1;

    private static void ProductListReceived(List<GooglePurchase> purchases, List<GoogleSkuInfo> productList) {
        Debug.Log("PRODUCT LIST RECEIVED. PURCHASES COUNT = " + purchases.Count);

        // Each owned purchase is handled like a new one. An exception ends the loop, and finally
        // clears isRestoredPurchase either way.
        try {
            isRestoredPurchase = true;
            foreach (GooglePurchase purchase in purchases) {
                Debug.Log("Purchase id: " + purchase.productId);
                Debug.Log("Purchase package: " + purchase.packageName);
                Debug.Log("Purchase GooglePurchaseState: " + purchase.purchaseState);
                PurchaseStepSuccessful(purchase);
            }
        } catch {
            Debug.LogWarning("Error while restore products.");
        } finally {
            isRestoredPurchase = false;
        }

        // Store data is copied only when items are waiting; otherwise productsReceived is left
        // unchanged.
        if (receivedItems != null && receivedItems.Count > 0) {
            //Fill prices
            foreach (GoogleSkuInfo info in productList) {
                Debug.Log("Product id: " + info.productId);
                Debug.Log("Product title: " + info.title);
                Debug.Log("Product type: " + info.type);

                AppStoreItem item = null;
                foreach (AppStoreItem i in receivedItems) {
                    if (i.ID == info.productId) {
                        item = i;
                        break;
                    }
                }

                if (item != null) {
                    item.CopyFromStoreProduct(info);
                    // Removed so each item is filled once; SKUs with no waiting item are skipped.
                    receivedItems.Remove(item);
                }
            }

            receivedItems = null;
            productsReceived = true;

            if (MarketVisualModel.Instance != null && MarketVisualModel.Instance.Showed)
                MarketVisualModel.Instance.UpdateActivePage();
        }

        // Reset even when no items were waiting, so the next query can be sent.
        canRequestPurchases = true;
    }

    /// <summary>
    /// Power-up of the purchase in progress; while it is non-null, Buy returns at once. The success
    /// and failure paths set it back to null.
    /// </summary>
    private static FM2_PowerUpBase _purchasedItem = null;

    private static void DidPurchase(GooglePurchase transaction) {
        Debug.Log("PURCHASE SUCCESSFUL: " + transaction);

        _purchasedItem = null;

        // Only transactions in the Purchased state reach RunEvent; other states return here.
        if (transaction.purchaseState != GooglePurchase.GooglePurchaseState.Purchased) {
            Debug.Log("TRANSACTION NOT PURCHASED! RETURN");
            return;
        }

        if (transaction != null) {
            Log("Purchase Successful", transaction.productId);
            RunEvent(transaction.productId, transaction.purchaseToken);
        } else {
            Error("PurchaseSuccessful", "transaction == null");
        }
    }

    /// <summary>
    /// Buy passes the payload "non_consumable" or "consumable". Non-consumables are delivered now.
    /// Others are consumed first and delivered when consumePurchaseSucceededEvent calls
    /// PurchaseSuccessful.
    /// </summary>
    private static void PurchaseStepSuccessful(GooglePurchase transaction) {
        Debug.Log("PURCHASE STEP SUCCESSFUL: " + transaction + ". Try consume this");

        _purchasedItem = null;

        if (transaction.developerPayload == "non_consumable") {
            DidPurchase(transaction);
            return;
        }
        
        GoogleIAB.consumeProduct(transaction.productId);
    }

    private static void PurchaseSuccessful(GooglePurchase transaction) {
        DidPurchase(transaction);
    }

    /// <summary>
    /// Runs the callback only when an ID is given, then always clears the current purchase and
    /// calls HideActivity.
    /// </summary>
    public static void AfterVerification(string productIdentifier="", string purchaseToken="") {
        if (!string.IsNullOrEmpty(productIdentifier)) {
            RunEvent(productIdentifier, purchaseToken);
        }

        _purchasedItem = null;
        HideActivity();
    }

    /// <summary>
    /// Entry for purchases completed outside Google billing, such as Sollenex.PurchaseComplete,
    /// which passes a null token.
    /// </summary>
    public static void PurchaseSuccessful(string itemID, string purchaseToken) {
        _purchasedItem = null;
        HideActivity();
        
        if (!string.IsNullOrEmpty(itemID)) {
            Log("PurchaseSuccessful", itemID);
            RunEvent(itemID, purchaseToken);
            Log("PurchaseSuccessful Complete", itemID);
        } else {
            Error("PurchaseSuccessful", "itemID == " + itemID);
        }
    }

    public static void PurchaseFailed(string error) {
        // A message containing "user canceled" in any letter case is treated as a cancel, which
        // skips the alert.
        if (error.ToLower().Contains("user canceled")) {
            PurchaseCanceled(error);
            return;
        }
        
        Error("PurchaseFailed", error);
        
        // Notifies the power-up before the reference is cleared.
        if (_purchasedItem != null) {
            _purchasedItem.PurchaseFailed();
        }

        EtceteraAndroid.showAlert("Error", error, "OK");
        _purchasedItem = null;
        HideActivity();
    }

    private static void PurchaseCanceled(string error) {
        Error("PurchaseCanceled", error);

        if (_purchasedItem != null) {
            _purchasedItem.PurchaseFailed();
        }

        _purchasedItem = null;
        HideActivity();
    }

    private static float TimeScale = 0f;

    private static bool BoxEnabled = false;

    private static void RestoreFinish() {
        Log("Restore Purchases", "Finish");
        restorePurchasesCompleted = true;
    }

    private static void RestoreFailed(string error) {
        // Post-decrement: with the start value 1, the first failure compares 1 > 0 and retries;
        // every later failure compares 0 or less and shows the alert.
        if (countToTryGet-- > 0) {
            RestorePurchases();
        } else {
            EtceteraAndroid.showAlert("Error", "Can't get purchase info. Check your Internet Connection.", "OK");
        }

        Error("Restore Purchases", "Failed: " + error);
        restorePurchasesCompleted = true;
    }
    
    private static bool _isActivityShowed = false;

    public static bool IsActivityShowed {
        get {
            return _isActivityShowed;
        }
        private set {
            _isActivityShowed = value;
        }
    }

    private static void ShowActivity() {
    }

    private static void HideActivity() {
    }

    /// <summary>
    /// Saves the time scale and button state, then stops time. Pair it with ResumeGame, because a
    /// second PauseGame in between would save the already-zero time scale.
    /// </summary>
    public static void PauseGame() {
        IsActivityShowed = true;
        TimeScale = Time.timeScale;
        Time.timeScale = 0f;

        BoxEnabled = BoxButtonListener.GetInstance().enabled;
        BoxButtonListener.GetInstance().enabled = false;

        if (RevivalTimer321.Instance != null) {
            RevivalTimer321.Instance.Stop(false);
        }
    }

    public static void ResumeGame() {
        IsActivityShowed = false;
        Time.timeScale = TimeScale;

        BoxButtonListener.GetInstance().enabled = BoxEnabled;

        if (RevivalTimer321.Instance != null) {
            RevivalTimer321.Instance.Play();
        }
    }
    

    //key - item.Id of AppStoreItem, value - AppStoreEvent of AppStore Item
    private static Dictionary<string, PurchaseEvent> purchaseEvents = new Dictionary<string, PurchaseEvent>();

    /// <summary>
    /// The first callback registered for an ID stays; later ones for that ID are only warned about,
    /// so Buy's completeEvent is ignored for a known ID.
    /// </summary>
    private static void AddEvent(string id, PurchaseEvent completeEvent) {
        if (!purchaseEvents.ContainsKey(id)) {
            purchaseEvents.Add(id, completeEvent);
            Log("AddEvent", "Event of \"" + id + "\"");
        } else {
            Warning("AddEvent", "Event of \"" + id + "\" is already added to purchaseEvents");
        }
    }

    /// <summary>
    /// IDs with no registered callback are only logged as errors.
    /// </summary>
    private static void RunEvent(string id, string purchaseToken) {
        if (purchaseEvents.ContainsKey(id)) {
            Log("RunEvent", "start of \"" + id + "\"");
            purchaseEvents[id].Invoke(id, purchaseToken);
            Log("RunEvent", "finish of \"" + id + "\"");
        } else {
            Error("RunEvent", "purchaseEvents not contains event of \"" + id + "\"");
        }
    }

    public static void RegisterItemAsEventListener(string id, PurchaseEvent completeEvent) {
        AddEvent(id, completeEvent);
    }

    public static void Buy(FM2_PowerUpBase fm2_item, string id, PurchaseEvent completeEvent, bool nonConsumable) {
        if (_purchasedItem != null)
            return;
        if (!IsProductsReceived) {
            EtceteraAndroid.showAlert("Error", "Prices have not yet been received. Check your Internet Connection.", "OK");
            return;
        }

        // Set before the purchase starts so the failure handlers can notify this power-up.
        _purchasedItem = fm2_item;
        RegisterItemAsEventListener(id, completeEvent);

        // The payload chosen here decides between consumption and direct delivery in
        // PurchaseStepSuccessful.
        if (productsReceived)
            GoogleIAB.purchaseProduct(id, nonConsumable ? "non_consumable" : "consumable");
    }

    /// <summary>
    /// Re-queries the IDs saved by ReceiveItemsInfo; the result arrives in ProductListReceived,
    /// which replays owned purchases. When no IDs were saved, it only logs.
    /// </summary>
    public static void RestorePurchases() {
        Debug.Log("RESTORE PURCHASES");

        InitGoogleIAB();
        restorePurchasesCompleted = false;

        if (savedCollectedItems != null && savedCollectedItems.Length > 0) {
            Debug.Log("Try refresh purchase items.");

            List<string> ids = new List<string>();
            foreach (AppStoreItem item in savedCollectedItems) {
                if (item != null) {
                    ids.Add(item.ID);
                }
            }

            if (canRequestPurchases) {
                canRequestPurchases = false;
                GoogleIAB.queryInventory(ids.ToArray());
            }
        } else {
            Debug.Log("No enough items to refresh.");
        }
    }
}
