/*
 * Shows error dialogs through static entry points that share one lazily created instance. Each
 * Show method creates the instance if it is missing and forwards its arguments to the matching
 * view method. The View property recreates the view whenever it is null or destroyed, so later
 * calls still reach a live view. The instance methods are the button handlers: they hide the view
 * and then return to login, open the help page, quit, or reset Facebook login state.
 */
using System;
using UnityEngine;
using com.selmeren.client.content.dialogs.gameerrors.view;
using com.selmeren.client.content.dialogs.guest;
using com.selmeren.util;
using com.selmeren.util.support;
using Application = UnityEngine.Application;

namespace com.selmeren.client.content.dialogs.gameerrors
{
    public class DefaultErrorDialog : SimplePresenter<DefaultErrorDialogView>
    {
        /// <summary>
        /// Shared by all the static Show methods; it is created on first use and kept afterwards.
        /// </summary>
        private static DefaultErrorDialog Instance;

        protected override DefaultErrorDialogView CreateView()
        {
            return DefaultErrorDialogView.Create(this);
        }

        /// <summary>
        /// With no error code to report, the player is asked to try again later.
        /// </summary>
        public static void ShowDefaultError()
        {
            ShowDefaultError(false);
        }

        public static void ShowDefaultError(bool contactSupport, string errorCode = null)
        {
            if (Instance == null)
                Instance = new DefaultErrorDialog();
            Instance.View.ShowDefaultError(contactSupport, errorCode);
        }

        public static void ShowBunnedUserError(long date, long duration, string reason, long banNumber)
        {
            if (Instance == null)
                Instance = new DefaultErrorDialog();
            Instance.View.ShowBunnedUserError(date, duration, reason, banNumber);
        }

        public static void ShowNoServerError(bool chooseOtherRoom)
        {
            if (Instance == null)
                Instance = new DefaultErrorDialog();
            // Server data is reset before the dialog appears, whatever the player then chooses.
            Env.GetClient().ResetServerData();
            Instance.View.ShowNoServerError(chooseOtherRoom);
        }

        public static void ShowNoBankServerError()
        {
            if (Instance == null)
                Instance = new DefaultErrorDialog();
            Instance.View.ShowNoBankServerError();
        }

        public static void ShowNoBankAccountError()
        {
            if (Instance == null)
                Instance = new DefaultErrorDialog();
            Instance.View.ShowNoBankAccountError();
        }

        public static void ShowFacebookError()
        {
            if (Instance == null)
                Instance = new DefaultErrorDialog();
            Instance.View.ShowFacebookError();
        }

        /// <summary>
        /// The title, message and button text are shown as given; the dialog can be closed only
        /// when closable is passed as true.
        /// </summary>
        public static void ShowCustomError(string title, string message, string buttonText, Action actionDelegate, bool closable = false, Action closeAction = null)
        {
            if (Instance == null)
                Instance = new DefaultErrorDialog();
            Instance.View.ShowCustomError(title,
                                          message,
                                          buttonText,
                                          actionDelegate,
                                          closable,
                                          closeAction);
        }

        /// <summary>
        /// The retry button runs actionDelegate. Closing hides the dialog, resets the login screen
        /// and, when a guest engine exists, resets its dialogs too.
        /// </summary>
        public static void ShowFacebookInitError(Action actionDelegate)
        {
            if (Instance == null)
                Instance = new DefaultErrorDialog();

            ShowCustomError(Env.GetString(com.selmeren.client.data.DefaultKeySet.LB_FACEBOOK_INIT_FAILED_TITLE),
                            Env.GetString(com.selmeren.client.data.DefaultKeySet.LB_FACEBOOK_INIT_FAILED_TEXT),
                            Env.GetString(com.selmeren.client.data.DefaultKeySet.LB_COMMON_RETRY),
                            actionDelegate,
                            true,
                            () =>
                            {
                                Instance.View.Hide();
                                LoginScreen.Reset();
                                if (Env.GetClient().listener.guestEngine != null)
                                    Env.GetClient().listener.guestEngine.ResetDialogs();
                            });
        }

        /// <summary>
        /// This does not create the instance, so calling it before any Show call does nothing.
        /// </summary>
        public static void Hide()
        {
            if (Instance != null)
                Instance.View.Hide();
        }

        public void ContactSupport()
        {
            View.Hide();
            ReturnToLoginScreen();
            // The help address is read from the string table, and the second argument serves as
            // the default when the key is missing.
            Application.OpenURL(Env.GetString(com.selmeren.client.data.DefaultKeySet.LB_SELMEREN_HELP_URL, "http://www.selmeren.example/help/"));
        }

        public void ReturnToLoginScreen()
        {
            View.Hide();
            Env.GetClient().listener.ReturnToLoginScreen();
        }

        public void ApplicationQuit()
        {
            Application.Quit();
        }

        /// <summary>
        /// Hides this dialog and the waiting dialog, clears guest dialogs and user data, then shows
        /// the login dialog so the player can sign in again.
        /// </summary>
        public void FacebookError()
        {
            View.Hide();
            WaitingDialog.Hide();
            if (Env.GetClient().listener.guestEngine != null)
                Env.GetClient().listener.guestEngine.ResetDialogs();
            Env.GetClient().ResetUserData();
            WaitingDialog.HideAnimOnly();
            Env.GetClient().listener.showLoginDialog();
        }

        public override DefaultErrorDialogView View
        {
            get { return GetViewSafely(); }
        }

        /// <summary>
        /// A null or destroyed view is replaced by a fresh one from CreateView, so every View
        /// access returns a usable view.
        /// </summary>
        private DefaultErrorDialogView GetViewSafely()
        {
            if (view.IsNullOrDestroyed())
            {
                this.view = CreateView();
            }
            return view;
        }
    }
}
