/*
 * Collects a feedback message and turns it into an email. On submit the dialog is closed and a
 * thank-you overlay with a single OK button is shown. The device's email composer then opens with
 * a prepared subject, and the body is the message followed by a signed greeting.
 */
using System;
using com.selmeren.client.content.dialogs.view;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.nio;
using com.selmeren.nio;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs
{
    public sealed class FeedbackDialog : SimplePresenter<gui.IInternalDialog>
    {
        public FeedbackDialog()
        {
        }
        
        protected override gui.IInternalDialog CreateView()
        {
            return FeedbackDialogViewPhone.Create(this);
        }
        
        public void Show()
        {
            view.Show();
        }
        
        public void Hide()
        {
            view.HideAndDispose();
        }
        
        public void OnClose()
        {
            Hide();
        }
        
        public void OnSubmit(string message)
        {
            Hide();
            OverlayPanel theOverlay = new OverlayPanel(0, null, Env.GetString(DefaultKeySet.LB_FEEDBACK_THANK_YOU), new string[]{ Env.GetString(DefaultKeySet.LB_OK) }, null, 220, null, null);
            theOverlay.showPanel(false);
            // The subject template's <buildnumber> and <deviceType> markers are replaced. For
            // example, the template 'Build <buildnumber> on <deviceType>' with build 512 on device
            // model XYZ-1 becomes 'Build 512 on XYZ-1'.
            string subject = Env.GetString(DefaultKeySet.FEEDBACK_EMAIL_SUBJECT).Replace("<buildnumber>", Convert.ToString(Protocol.BUILD_NUMBER)).Replace("<deviceType>", UnityEngine.SystemInfo.deviceModel);
            // Inserting at message.Length appends the greeting after the text the user typed, with
            // <username> replaced by the player's name.
            message = message.Insert(message.Length, Env.GetString(DefaultKeySet.LB_FEEDBACK_GREETINGS).Replace("<username>", Env.GetMe().Name));
            EtceteraAndroid.showEmailComposer(Env.GetString(DefaultKeySet.FEEDBACK_EMAIL_ADDRESS_ANDROID), subject, message, true);
        }
    }
}
