// Stand-in for the Samsung In-App Purchase plugin, SamsungIAP: a store that takes no payment.
// The catalogue can be listed (its products are the ones a test put there with testSetProducts;
// none otherwise), but every purchase fails as not paid, in every mode, unless a test approved
// that product first with testApprovePurchase (once per call). Answers come at once, as
// SamsungIAPManager's events.
using System;
using System.Collections.Generic;
using SamsungBilling;
using UnityEngine;

public static class SamsungIAP
{
    /// <summary>The store's mode: real purchases, or Samsung's test answers.</summary>
    public enum IAPMODE
    {
        COMMERCIAL,
        TEST_SUCCESS,
        TEST_FAILURE
    }

    private static readonly List<SamsungProduct> catalogue = new List<SamsungProduct>();
    private static readonly List<string> approved = new List<string>();
    private static int payments;

    /// <summary>Test hook: the products the store lists from now on.</summary>
    public static void testSetProducts(params SamsungProduct[] products)
    {
        catalogue.Clear();
        catalogue.AddRange(products);
    }

    /// <summary>Test hook: the next purchase of this product succeeds (as if paid).</summary>
    public static void testApprovePurchase(string itemId)
    {
        approved.Add(itemId);
    }

    public static void initiateItemDataRequest(string itemGroupId, IAPMODE mode)
    {
        Debug.Log("[SamsungIAP stand-in] item data request, group " + itemGroupId + ", mode " + mode);
        SamsungIAPManager.raiseItemDataRequestFinished(catalogue.ToArray());
    }

    public static void initiatePurchaseRequest(string itemId)
    {
        if (!approved.Remove(itemId))
        {
            Debug.Log("[SamsungIAP stand-in] purchase of " + itemId + " failed: not paid");
            SamsungIAPManager.raisePurchaseFailed("Purchase of " + itemId + " was not paid");
            return;
        }
        payments++;
        SamsungProduct product = catalogue.Find(p => p.mItemId == itemId);
        var info = new SamsungProductPurchaseInfo
        {
            mItemId = itemId,
            mPaymentId = "STANDIN-PAY-" + payments,
            mPurchaseId = Guid.NewGuid().ToString("N"),
            mPurchaseDate = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"),
            mItemPrice = product != null ? product.mItemPrice : string.Empty,
            mCurrencyUnit = string.Empty,
            mCurrencyCode = product != null ? product.mCurrencyCode : string.Empty,
            mVerifyUrl = string.Empty
        };
        SamsungIAPManager.raisePurchaseSuccessful(info);
    }
}
