/*
 * Receives application lifecycle notifications, each of which takes a string parameter that is
 * ignored. When the app becomes active and a client's player is logged in, a version-check request
 * is queued. When the app enters the foreground, the info popup is hidden only if
 * ResignActiveCounter exceeds 2.
 */
using UnityEngine;
using System;
using com.selmeren.client;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;

public class AppControllerListener : MonoBehaviour {

    /// <summary>
    /// Compared against 2 in applicationWillEnterForeground and reset to 0 once the popup is
    /// hidden.
    /// </summary>
    private int ResignActiveCounter = 0;

    public void applicationWillResignActive(string param) {
    }

    // App entry point from background
    public void applicationDidBecomeActive(string param) {
        Logger.debug("Enter in foreground");
        // The chained checks stop at the first null, so listener is only dereferenced when a
        // client exists.
        if (Env.GetClient() != null && Env.GetClient().listener != null && Env.GetClient().listener.getPlayerState() !=
            PlayerState.NOTLOGINED) {

            // Only the build version is URL-escaped; the language code and game id are appended as
            // they are.
            String body = "action=" + "iosCheckVersion" + "&buildVersion=" + WWW.EscapeURL(Env.APP_VERSION) + "&position=" +
                "login" + "&lang=" + Locale.SystemLanguageToSupportedLocale().getLanguage() + "&gameId=" +
                Env.GetClient().game_id;
            // The request is queued on the client through addMsg rather than sent here.
            Env.GetClient().addMsg(new SElritecCall((short)CMD.ELRITEC_GET_HTML, body, false));
        }
    }

    // Triggered any time the app is moved to the background
    public void applicationDidEnterBackground(string param) {
        Logger.debug("applicationDidEnterBackground from Unity3d");
    }

    public void applicationWillEnterForeground(string param) {
        if (Env.GetClient() != null && ResignActiveCounter > 2) {
            Env.GetClient().HideActiveInfoPopup();
            ResignActiveCounter = 0;
        }
    }
}
