// Stand-in for the OneSignal push SDK, OneSignal: there is no push service, so what it is given
// (init, tags, log levels) is written to the log, no notification ever arrives and no push ids
// are handed out (GetIdsAvailable's callback is not called).
using System.Collections.Generic;
using UnityEngine;

public static class OneSignal
{
    public enum LOG_LEVEL
    {
        NONE,
        FATAL,
        ERROR,
        WARN,
        INFO,
        DEBUG,
        VERBOSE
    }

    public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

    public delegate void IdsAvailable(string playerID, string pushToken);

    public static void SetLogLevel(LOG_LEVEL logLevel, LOG_LEVEL visualLevel)
    {
        Debug.Log("[OneSignal stand-in] log level " + logLevel + ", visual " + visualLevel);
    }

    public static void Init(string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate)
    {
        Debug.Log("[OneSignal stand-in] init app " + appId + ", project " + googleProjectNumber);
    }

    public static void GetIdsAvailable(IdsAvailable inIdsAvailableDelegate)
    {
        Debug.Log("[OneSignal stand-in] ids asked for: none, there is no push service");
    }

    public static void SendTag(string tagName, string tagValue)
    {
        Debug.Log("[OneSignal stand-in] tag " + tagName + " = " + tagValue);
    }
}
