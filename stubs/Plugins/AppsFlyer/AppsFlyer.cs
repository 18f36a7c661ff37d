// Stand-in for the AppsFlyer SDK, AppsFlyer: attribution tracking that writes what it is given
// to the log. There is no install attribution, so no conversion data is sent back.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class AppsFlyer
{
    public static void init(string devKey)
    {
        Debug.Log("[AppsFlyer stand-in] init");
    }

    public static void setAppID(string appleAppID)
    {
        Debug.Log("[AppsFlyer stand-in] app id " + appleAppID);
    }

    public static void setIsDebug(bool shouldEnable)
    {
        Debug.Log("[AppsFlyer stand-in] debug " + shouldEnable);
    }

    public static void loadConversionData(string callbackObject, string callbackMethod, string callbackFailedMethod)
    {
        Debug.Log("[AppsFlyer stand-in] conversion data for " + callbackObject + ": none");
    }

    public static void trackEvent(string eventName, string eventValue)
    {
        Debug.Log("[AppsFlyer stand-in] event " + eventName + (string.IsNullOrEmpty(eventValue) ? string.Empty : " = " + eventValue));
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        var builder = new StringBuilder("[AppsFlyer stand-in] event ").Append(eventName);
        if (eventValues != null)
        {
            foreach (KeyValuePair<string, string> value in eventValues)
            {
                builder.Append(' ').Append(value.Key).Append('=').Append(value.Value);
            }
        }
        Debug.Log(builder.ToString());
    }
}
