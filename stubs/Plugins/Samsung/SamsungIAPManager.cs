// Stand-in for the Samsung In-App Purchase plugin, SamsungIAPManager: the object whose events
// carry the store's answers to SamsungIAP's calls.
using System;
using SamsungBilling;
using UnityEngine;

public class SamsungIAPManager : MonoBehaviour
{
    public static event Action<SamsungProduct[]> itemDataRequestFinishedEvent;
    public static event Action itemDataRequestFailedEvent;
    public static event Action<SamsungProductPurchaseInfo> purchaseSuccessfulEvent;
    public static event Action<string> purchaseFailedEvent;

    internal static void raiseItemDataRequestFinished(SamsungProduct[] products)
    {
        if (itemDataRequestFinishedEvent != null)
        {
            itemDataRequestFinishedEvent(products);
        }
    }

    internal static void raisePurchaseFailed(string error)
    {
        if (purchaseFailedEvent != null)
        {
            purchaseFailedEvent(error);
        }
    }
}
