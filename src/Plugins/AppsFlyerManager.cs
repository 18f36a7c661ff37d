/*
 * Initializes AppsFlyer tracking and reports a fixed set of events. Create builds two GameObjects,
 * one holding this component and one holding AppsFlyerTrackerCallbacks. Unity then calls Start,
 * which initializes the SDK and sets inited. Every Track method returns silently while inited is
 * false, so events fired before Start are dropped rather than queued. Event names and parameter
 * keys are the enum member names produced by ToString.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Plugins
{
    public class AppsFlyerManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Create; Start skips SDK setup when this is null.
        /// </summary>
        private static AppsFlyerManager Instance;
        private static string clientKey = "YOUR_APPSFLYER_DEV_KEY";
        private static string appleAppID = "YOUR_APPLE_APP_ID";

        /// <summary>
        /// Set only at the end of Start and checked first by every Track method.
        /// </summary>
        private static bool inited = false;

        /// <summary>
        /// Each member name is sent as the event name through ToString, so renaming a member
        /// changes what gets reported.
        /// </summary>
        enum trackingEventType
        {
            af_purchase,
            af_initiated_checkout,
            af_complete_registration,
            af_level_5,
            af_level_10,
            af_spent_credits,
            af_first_round_finished,
        }

        /// <summary>
        /// Member names become dictionary keys through ToString, so renaming one changes the
        /// reported parameter key.
        /// </summary>
        enum trackingEventParam
        {
            af_currency,
            af_revenue,
            af_registration_method,
            af_content_id,
        }

        public static void Create()
        {
            var go1 = new GameObject("AppsFlyerManager");
            // Instance is assigned as soon as AddComponent returns, and Start runs later, so the
            // null check in Start passes for components created here.
            Instance = go1.AddComponent<AppsFlyerManager>();
            var go2 = new GameObject("AppsFlyerListener");
            go2.AddComponent<AppsFlyerTrackerCallbacks>();
        }

        public void Start()
        {
            if (Instance == null)
            {
                return;
            }

            AppsFlyer.init(clientKey);
            // The app id comes from Application.bundleIdentifier.
            AppsFlyer.setAppID(Application.bundleIdentifier);
            AppsFlyer.setIsDebug(true);
            // The callback object and method names are given as strings for the SDK to call back.
            AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError");
            inited = true;
        }

        public static void TrackPurchaseEvent(string price, string priceCurrencyCode, string productId)
        {
            if (!inited)
            {
                return;
            }

            // Dictionary.Add throws on a duplicate key; each key is added only once here.
            Dictionary<string, string> purchaseEvent = new Dictionary<string, string>();
            purchaseEvent.Add(trackingEventParam.af_currency.ToString(), priceCurrencyCode);
            purchaseEvent.Add(trackingEventParam.af_revenue.ToString(), price);
            purchaseEvent.Add(trackingEventParam.af_content_id.ToString(), productId);
            AppsFlyer.trackRichEvent(trackingEventType.af_purchase.ToString(), purchaseEvent);
        }

        public static void TrackPurchaseInitiatedCheckoutEvent(string productId)
        {
            if (!inited)
            {
                return;
            }

            Dictionary<string, string> purchaseInitiatedCheckoutEvent = new Dictionary<string, string>();
            purchaseInitiatedCheckoutEvent.Add(trackingEventParam.af_content_id.ToString(), productId);
            AppsFlyer.trackRichEvent(trackingEventType.af_initiated_checkout.ToString(), purchaseInitiatedCheckoutEvent);
        }

        public static void TrackLevelAchievedEvent(int level)
        {
            if (!inited)
            {
                return;
            }

            // Only levels 5 and 10 are reported; level 7, for example, matches no case and nothing
            // is sent.
            switch (level)
            {
                case 5:
                    AppsFlyer.trackEvent(trackingEventType.af_level_5.ToString(), string.Empty);
                    break;

                case 10:
                    AppsFlyer.trackEvent(trackingEventType.af_level_10.ToString(), string.Empty);
                    break;
            }
        }

        public static void TrackCompletedRegistrationEvent(bool isFacebook)
        {
            if (!inited)
            {
                return;
            }

            Dictionary<string, string> registrationEvents = new Dictionary<string, string>();
            // Any registration that is not through Facebook is reported as "SelmeRen".
            registrationEvents.Add(trackingEventParam.af_registration_method.ToString(), isFacebook == false ? "SelmeRen" : "Facebook");
            // The dictionary holds the single registration method entry.
            AppsFlyer.trackRichEvent(trackingEventType.af_complete_registration.ToString(), registrationEvents);
        }

        public static void TrackFirstRoundFinishedEvent()
        {
            if (!inited)
            {
                return;
            }
            // The event is sent with an empty string as its value.
            AppsFlyer.trackEvent(trackingEventType.af_first_round_finished.ToString(), string.Empty);
        }
    }
}
