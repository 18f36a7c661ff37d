// Stand-in for Prime31's Google In-App Billing plugin, GoogleIAB: a store that takes no payment.
// Billing is supported, the catalogue lists no product and nothing is owned; every purchase fails
// as not paid. Answers come at once, as GoogleIABManager's events.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
    /// <summary>Google's response code for a purchase the user did not pay for.</summary>
    public const int NOT_PAID_RESPONSE = 1;

    private static bool logging;
    private static bool started;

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
        GoogleIABManager.raiseQueryInventorySucceeded(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
    }

    public static void purchaseProduct(string sku, string developerPayload = "")
    {
        log("purchaseProduct " + sku);
        if (!started)
        {
            GoogleIABManager.raisePurchaseFailed("Billing is not set up: init was not called", 3);
            return;
        }
        Debug.Log("[GoogleIAB stand-in] purchase of " + sku + " failed: not paid");
        GoogleIABManager.raisePurchaseFailed("Purchase of " + sku + " was not paid", NOT_PAID_RESPONSE);
    }

    public static void consumeProduct(string sku)
    {
        log("consumeProduct " + sku);
        GoogleIABManager.raiseConsumePurchaseFailed("Item not owned: " + sku);
    }

    private static void log(string message)
    {
        if (logging)
        {
            Debug.Log("[GoogleIAB stand-in] " + message);
        }
    }
}
