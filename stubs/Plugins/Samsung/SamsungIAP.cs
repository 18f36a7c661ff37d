// Stand-in for the Samsung In-App Purchase plugin, SamsungIAP: a store that takes no payment.
// The catalogue lists no product, and every purchase fails as not paid, in every mode. Answers
// come at once, as SamsungIAPManager's events.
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

    public static void initiateItemDataRequest(string itemGroupId, IAPMODE mode)
    {
        Debug.Log("[SamsungIAP stand-in] item data request, group " + itemGroupId + ", mode " + mode);
        SamsungIAPManager.raiseItemDataRequestFinished(new SamsungProduct[0]);
    }

    public static void initiatePurchaseRequest(string itemId)
    {
        Debug.Log("[SamsungIAP stand-in] purchase of " + itemId + " failed: not paid");
        SamsungIAPManager.raisePurchaseFailed("Purchase of " + itemId + " was not paid");
    }
}
