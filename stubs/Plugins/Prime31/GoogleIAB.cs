// Stand-in for Prime31's Google In-App Billing plugin, GoogleIAB: a store that takes no payment.
// Billing is supported and the catalogue can be listed (its products are the ones a test put
// there with testSetProducts; none otherwise), but every purchase fails as not paid, unless a
// test approved that product first with testApprovePurchase (once per call). Answers come at
// once, as GoogleIABManager's events.
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

public static class GoogleIAB
{
    /// <summary>Google's response code for a purchase the user did not pay for.</summary>
    public const int NOT_PAID_RESPONSE = 1;

    private static readonly Dictionary<string, GoogleSkuInfo> catalogue = new Dictionary<string, GoogleSkuInfo>();
    private static readonly List<string> approved = new List<string>();
    private static readonly Dictionary<string, GooglePurchase> owned = new Dictionary<string, GooglePurchase>();
    private static bool logging;
    private static bool started;
    private static int orders;

    /// <summary>Test hook: the products the store lists from now on.</summary>
    public static void testSetProducts(params GoogleSkuInfo[] products)
    {
        catalogue.Clear();
        foreach (GoogleSkuInfo p in products)
        {
            catalogue[p.productId] = p;
        }
    }

    /// <summary>Test hook: the next purchase of this product succeeds (as if paid).</summary>
    public static void testApprovePurchase(string productId)
    {
        approved.Add(productId);
    }

    public static void enableLogging(bool shouldEnable)
    {
        logging = shouldEnable;
    }

    public static void setAutoVerifySignatures(bool shouldVerify)
    {
        log("setAutoVerifySignatures " + shouldVerify);
    }

    public static void init(string publicKey)
    {
        started = true;
        log("init");
        GoogleIABManager.raiseBillingSupported();
    }

    public static void queryInventory(string[] skus)
    {
        log("queryInventory " + string.Join(",", skus));
        var found = new List<GoogleSkuInfo>();
        foreach (string sku in skus)
        {
            GoogleSkuInfo info;
            if (catalogue.TryGetValue(sku, out info))
            {
                found.Add(info);
            }
        }
        GoogleIABManager.raiseQueryInventorySucceeded(new List<GooglePurchase>(owned.Values), found);
    }

    public static void purchaseProduct(string sku, string developerPayload = "")
    {
        log("purchaseProduct " + sku);
        if (!started)
        {
            GoogleIABManager.raisePurchaseFailed("Billing is not set up: init was not called", 3);
            return;
        }
        if (!approved.Remove(sku))
        {
            Debug.Log("[GoogleIAB stand-in] purchase of " + sku + " failed: not paid");
            GoogleIABManager.raisePurchaseFailed("Purchase of " + sku + " was not paid", NOT_PAID_RESPONSE);
            return;
        }
        orders++;
        string orderId = "STANDIN." + orders;
        string token = Guid.NewGuid().ToString("N");
        long time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        string json = Json.Serialize(new Dictionary<string, object>
        {
            { "orderId", orderId },
            { "packageName", Application.identifier },
            { "productId", sku },
            { "purchaseTime", time },
            { "purchaseState", 0 },
            { "developerPayload", developerPayload ?? string.Empty },
            { "purchaseToken", token }
        });
        var purchase = new GooglePurchase(Application.identifier, orderId, sku, token, time, json);
        owned[sku] = purchase;
        GoogleIABManager.raisePurchaseSucceeded(purchase);
    }

    public static void consumeProduct(string sku)
    {
        log("consumeProduct " + sku);
        GooglePurchase purchase;
        if (owned.TryGetValue(sku, out purchase))
        {
            owned.Remove(sku);
            GoogleIABManager.raiseConsumePurchaseSucceeded(purchase);
        }
        else
        {
            GoogleIABManager.raiseConsumePurchaseFailed("Item not owned: " + sku);
        }
    }

    private static void log(string message)
    {
        if (logging)
        {
            Debug.Log("[GoogleIAB stand-in] " + message);
        }
    }
}
