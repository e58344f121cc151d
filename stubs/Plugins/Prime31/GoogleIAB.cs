// Stand-in for Prime31's Google in-app billing plug-in (GoogleIAB): billing answers, but nothing is ever paid for.
// init raises billingSupportedEvent, queryInventory answers with no purchases and no products, purchaseProduct
// raises purchaseFailedEvent and consumeProduct consumePurchaseFailedEvent, all at once (during the call).
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
    internal const string NotPaid = "purchases are not available in this build";
    public static void enableLogging(bool shouldEnable) { }

    /// <summary>Raises GoogleIABManager.billingSupportedEvent.</summary>
    public static void init(string publicKey)
    {
        Log("init");
        GoogleIABManager.RaiseBillingSupported();
    }

    /// <summary>Raises GoogleIABManager.queryInventorySucceededEvent with no purchases and no products.</summary>
    public static void queryInventory(string[] skus)
    {
        Log("queryInventory " + skus.Length + " products: none known, nothing bought");
        GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
    }

    /// <summary>Raises GoogleIABManager.purchaseFailedEvent.</summary>
    public static void purchaseProduct(string sku, string developerPayload)
    {
        Log("purchaseProduct " + sku + ": failed, " + NotPaid);
        GoogleIABManager.RaisePurchaseFailed(NotPaid);
    }

    /// <summary>Raises GoogleIABManager.consumePurchaseFailedEvent: nothing is owned.</summary>
    public static void consumeProduct(string sku)
    {
        Log("consumeProduct " + sku + ": failed, not owned");
        GoogleIABManager.RaiseConsumePurchaseFailed("item not owned: " + sku);
    }

    private static void Log(string message)
    {
        Debug.Log("[GoogleIAB] " + message);
    }
}
