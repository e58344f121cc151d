// Stand-in for Prime31's Google in-app billing plug-in (GoogleIABManager, GooglePurchase, GoogleSkuInfo): the events
// the game listens to. GoogleIAB raises only the answers of unpaid billing; nothing here raises purchaseSucceededEvent
// or consumePurchaseSucceededEvent.
using System;
using System.Collections.Generic;

/// <summary>A purchase of the store. None is ever made here.</summary>
public class GooglePurchase
{
    /// <summary>The purchase states of Google Play billing.</summary>
    public enum GooglePurchaseState
    {
        Purchased = 0,
    }

    public string packageName;
    public string productId;
    public GooglePurchaseState purchaseState;
    public string developerPayload;
    public string purchaseToken;
}

/// <summary>A product of the store. None is ever listed here.</summary>
public class GoogleSkuInfo
{
    public string productId;
    public string title;
    public string type;
    public string price;
    public string priceCurrencyCode;
}

public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void RaiseBillingSupported()
    {
        if (billingSupportedEvent != null) billingSupportedEvent();
    }

    internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
    }

    internal static void RaisePurchaseFailed(string error)
    {
        if (purchaseFailedEvent != null) purchaseFailedEvent(error);
    }

    internal static void RaiseConsumePurchaseFailed(string error)
    {
        if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
    }
}
