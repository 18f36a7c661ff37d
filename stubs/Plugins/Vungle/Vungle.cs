// Stand-in for the Vungle ads SDK, Vungle: there is no ad to show. No ad ever becomes available
// (adPlayableEvent and onAdFinishedEvent are never raised); what it is given is written to the log.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Vungle
{
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    public static event Action<bool> adPlayableEvent;

    public static void init(string androidAppId, string iosAppId, string winAppId = "")
    {
        Debug.Log("[Vungle stand-in] init " + androidAppId + " / " + iosAppId + " / " + winAppId + ": no ads");
    }

    public static bool isAdvertAvailable()
    {
        return false;
    }

    public static void playAdWithOptions(Dictionary<string, object> options)
    {
        var builder = new StringBuilder("[Vungle stand-in] no ad to show for");
        if (options != null)
        {
            foreach (KeyValuePair<string, object> option in options)
            {
                builder.Append(' ').Append(option.Key).Append('=').Append(option.Value);
            }
        }
        Debug.Log(builder.ToString());
    }
}
