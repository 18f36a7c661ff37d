/*
 * Holds a pending outgoing message until the user enters an age. Show stores the message and
 * displays one shared dialog. A valid age is written into the message, which is then sent and the
 * dialog hidden; an invalid age shows an error. The waiting animation is hidden while the dialog
 * is up and shown again by Hide.
 */
using com.selmeren.client.content.dialogs.view;
using com.selmeren.client.data;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs
{
    public class AgeVerificationDialog : SimplePresenter<AgeVerificationDialogView>
    {
        private static AgeVerificationDialog INSTANCE;

        public override AgeVerificationDialogView View
        {
            get { return GetViewSafely(); }
        }

        protected override AgeVerificationDialogView CreateView()
        {
            return AgeVerificationDialogView.Create(this);
        }

        private AgeVerificationDialogView GetViewSafely()
        {
            // The view is recreated when the old one was destroyed, so the shared instance
            // outlives its view.
            if (view.IsNullOrDestroyed())
                view = CreateView();
            return view;
        }

        private Msg msg;

        public static void Show(Msg m)
        {
            if (INSTANCE == null)
            {
                INSTANCE = new AgeVerificationDialog();
            }

            INSTANCE.msg = m;

            Env.ShowDialogOnTop(INSTANCE.View);

            WaitingDialog.HideAnimOnly();
        }

        public static void Hide()
        {
            if (INSTANCE != null)
            {
                INSTANCE.View.Clear();
                Env.HideDialog(INSTANCE.View);
                WaitingDialog.ShowAnimOnly();
            }
        }

        public void OnButtonClick(string ageString)
        {
            byte age;

            // Byte parsing rejects empty text, non-digits and values over 255, such as "300"; a
            // parsed age below the configured minimum also shows the error.
            if (!byte.TryParse(ageString, out age) || age < Env.GetInt(DefaultKeySet.MIN_AGE_TO_PLAY))
            {
                View.ShowError();
            }
            else
            {
                // Only ids 706 and 373 get the age written in; any other message is sent
                // unchanged.
                switch (msg.id)
                {
                    case 706:
                        ((CCreateGuest) msg).age = age;
                        break;
                    case 373:
                        ((CFacebookRegister) msg).age = age;
                        break;
                }
                Env.GetClient().sender.sendMsg(msg);
                Hide();
            }
        }
    }
}
