// Stand-in for Prime31's Etcetera plugin, EtceteraAndroid: there is no device, so the e-mail
// composer is only written to the log. The camera and album pickers hand back the picture file
// named by the environment variable PICKER_STANDIN_PICTURE (a path), read at each call, the way
// the device does: its path goes to SetAvatar of the scene's "ImagePickerListener" object, at once,
// inside the call. Unset (or no such file), the picker is cancelled and nothing comes back.
using System;
using System.IO;
using UnityEngine;

public static class EtceteraAndroid
{
    private const string PictureSetting = "PICKER_STANDIN_PICTURE";

    public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
    {
        Debug.Log("[Etcetera stand-in] e-mail to " + toAddress + ", subject \"" + subject + "\"" + (isHTML ? " (html)" : string.Empty) + ":\n" + text);
    }

    public static void promptToTakePhoto(string name)
    {
        pick("photo " + name);
    }

    public static void promptForPictureFromAlbum(string name)
    {
        pick("picture " + name);
    }

    private static void pick(string what)
    {
        string path = Environment.GetEnvironmentVariable(PictureSetting);
        GameObject listener = GameObject.Find("ImagePickerListener");
        if (string.IsNullOrEmpty(path) || !File.Exists(path) || listener == null)
        {
            Debug.Log("[Etcetera stand-in] " + what + ": cancelled");
            return;
        }
        Debug.Log("[Etcetera stand-in] " + what + ": " + path);
        listener.SendMessage("SetAvatar", path);
    }
}
