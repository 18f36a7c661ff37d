/*
 * Reads install campaign data from a Java helper, passing it the current Unity activity. The
 * result is stored in a static field, and SendInstallationData later hands it to FacebookConnector
 * together with an event id. GetInstallationData must run first, otherwise the value sent is null.
 */
using com.selmeren.util;
using UnityEngine;

namespace Plugins.Android
{
    public static class GPGooglePlayCampaignReceiver
    {
        private static string data;

        public static void GetInstallationData()
        {
            AndroidJavaClass jUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jCurrentActivity = jUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jShortcut = new AndroidJavaClass("com.selmeren.gpanalytics.GPGooglePlayCampaignReceiver");
            // The current activity is the single argument of the Java call.
            data = jShortcut.CallStatic<string>("GetInstallationData", jCurrentActivity);
            Logger.info("[GPGooglePlayCampaignReceiver] Unity received data : " + data);
        }

        public static void SendInstallationData(int eventId)
        {
            Facebook.FacebookConnector.SendAppLinkData(data, eventId);
        }

    }
}
