// Stand-in for Prime31's Etcetera plugin, EtceteraAndroid: there is no device, so the e-mail
// composer and the camera and album pickers are only written to the log (no picture comes back).
using UnityEngine;

public static class EtceteraAndroid
{
    public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
    {
        Debug.Log("[Etcetera stand-in] e-mail to " + toAddress + ", subject \"" + subject + "\"" + (isHTML ? " (html)" : string.Empty) + ":\n" + text);
    }

    public static void promptToTakePhoto(string name)
    {
        Debug.Log("[Etcetera stand-in] no camera: photo " + name + " not taken");
    }

    public static void promptForPictureFromAlbum(string name)
    {
        Debug.Log("[Etcetera stand-in] no album: picture " + name + " not chosen");
    }
}
