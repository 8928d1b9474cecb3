// Stand-in for the Prime31 Google IAB (in-app billing) plug-in: GoogleIAB, GoogleIABManager,
// GooglePurchase and GoogleSkuInfo. Billing is reported as supported, but no payment can be
// made here, so a purchase always fails (a second after it is asked for, as the store's dialog
// would answer) and an inventory query finds no purchases.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
    // BILLING_RESPONSE_RESULT_ERROR in the Google Play billing API.
    private const int ResponseError = 6;

    public static void init(string publicKey)
    {
        Debug.Log("GoogleIAB -> init: billing supported");
        GoogleIABManager.RaiseBillingSupported();
    }

    public static void purchaseProduct(string sku)
    {
        // The store's dialog is up for a second, then it answers that nothing was paid.
        Engine.Show("Google Play: buy " + sku + "? No payment can be made here.");
        Engine.After(1f, () =>
        {
            Debug.Log("GoogleIAB -> purchaseProduct " + sku + ": no payment was made");
            GoogleIABManager.RaisePurchaseFailed("Purchase not completed: no payment was made", ResponseError);
        });
    }

    public static void queryInventory(string[] skus)
    {
        List<GooglePurchase> purchases = new List<GooglePurchase>();
        List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
        if (skus != null)
        {
            foreach (string sku in skus)
            {
                skuInfos.Add(new GoogleSkuInfo(sku));
            }
        }
        Debug.Log("GoogleIAB -> queryInventory: " + purchases.Count + " purchases, " + skuInfos.Count + " skus");
        GoogleIABManager.RaiseQueryInventorySucceeded(purchases, skuInfos);
    }

    // For tests only: a test's own call may use this to raise a purchase success for the
    // product. Nothing in the game calls it; the stand-in never raises a success by itself.
    public static void RaisePurchaseSucceededForTest(string productId)
    {
        GoogleIABManager.RaisePurchaseSucceeded(new GooglePurchase(productId));
    }
}

public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
    // Never raised here (nothing in this stand-in fails that way); src only subscribes.
#pragma warning disable 0414
    public static event Action<string> billingNotSupportedEvent;
#pragma warning restore 0414
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    // Never raised here (nothing in this stand-in fails that way); src only subscribes.
#pragma warning disable 0414
    public static event Action<string> queryInventoryFailedEvent;
#pragma warning restore 0414
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;

    internal static void RaiseBillingSupported()
    {
        if (billingSupportedEvent != null)
        {
            billingSupportedEvent();
        }
    }

    internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        if (queryInventorySucceededEvent != null)
        {
            queryInventorySucceededEvent(purchases, skus);
        }
    }

    internal static void RaisePurchaseSucceeded(GooglePurchase purchase)
    {
        if (purchaseSucceededEvent != null)
        {
            purchaseSucceededEvent(purchase);
        }
    }

    internal static void RaisePurchaseFailed(string error, int response)
    {
        if (purchaseFailedEvent != null)
        {
            purchaseFailedEvent(error, response);
        }
    }

    internal static void Reset()
    {
        billingSupportedEvent = null;
        billingNotSupportedEvent = null;
        queryInventorySucceededEvent = null;
        queryInventoryFailedEvent = null;
        purchaseSucceededEvent = null;
        purchaseFailedEvent = null;
    }
}

public class GooglePurchase
{
    internal GooglePurchase(string productId)
    {
        this.productId = productId;
    }

    public string productId { get; private set; }

    public override string ToString()
    {
        return "<GooglePurchase> productId: " + productId;
    }
}

public class GoogleSkuInfo
{
    internal GoogleSkuInfo(string productId)
    {
        this.productId = productId;
    }

    public string productId { get; private set; }
}
