/*
 * Waiting dialog view built in code. Create makes a new GameObject named WaitingDialog and
 * attaches this component, and InternalDialog3D supplies how it is displayed.
 */
using com.selmeren.client.content.dialogs.view;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs
{
    public class WaitingDialogViewPhone : InternalDialog3D, IWaitingDialog, IView
    {
        public static WaitingDialogViewPhone Create()
        {
            GameObject waitingDialog = new GameObject("WaitingDialog");
            WaitingDialogViewPhone go = waitingDialog.AddComponent<WaitingDialogViewPhone>();

            return go;
        }
    }
}
