/*
 * Handles server results for email, in-game, SSO, name-change and guest logins and registrations.
 * It writes credentials into Env, saves user data and drives the login screen and its dialogs.
 * Successful registrations and name changes call relogin, which stores the name and encrypted
 * password and requests a room change to the game port. They also set postReloginAction.
 * postReloadingActions hides the login UI, resets the dialogs, clears guestTimeOut and runs that
 * pending action once. Player state 0 selects paths that save credentials without a relogin.
 */
using UnityEngine;
using com.selmeren.client.sound;
using com.selmeren.client.data;
using com.selmeren.client.content.dialogs.gameerrors;
using Plugins;
using Plugins.Facebook;

namespace com.selmeren.client.content.dialogs.guest
{
    public class GuestEngine
    {
        public delegate void PostReloginAction();

        #region Fields

        /// <summary>
        /// Set by guestGameLimit and cleared again by postReloadingActions.
        /// </summary>
        private bool guestTimeOut;
        /// <summary>
        /// Deferred follow-up for the next postReloadingActions call. A later success path
        /// overwrites an earlier one, and it is cleared after it runs.
        /// </summary>
        private PostReloginAction postReloginAction;

        #endregion
        #region Constructors

        public GuestEngine()
        {
            // nop 
        }

        /**
         * Executes room change to the default room on the game port
         */

        private void relogin(string name, string password)
        {
            // Both credentials are stored in Env first. The room change call itself is given only
            // the game port read from Env.
            Env.Put(DefaultKeySet.USER, name);
            Env.Put(DefaultKeySet.PASSWORD_ENCRYPTED, password);
            Env.GetClient().listener.doChangeRoom(null, Env.GetInt(DefaultKeySet.GAME_PORT), false);
        }
        #endregion

        /**
         * Process guest registration result.
         * @param m
         */
        public void guestRegisterResult(nio.cmd.SGuestRegisterResult m)
        {
            // On success the new password is stored and relogin runs with the USER already in Env.
            // The email sign-up dialog's success step is deferred until postReloadingActions. Both
            // tracking calls pass false here, whereas ssoRegisterResult passes true.
            if (m.success)
            {
                Env.Put(DefaultKeySet.PASSWORD_ENCRYPTED, m.encryptedPassword);
                relogin(Env.GetString(DefaultKeySet.USER), m.encryptedPassword);
                Env.GetClient().SaveUserData();
                postReloginAction = delegate
                                        {
                                            SignUpWithEmailDialog.GetInstance().success();
                                        };
                AppsFlyerManager.TrackCompletedRegistrationEvent(false);
                FacebookConnector.TrackCompletedRegistrationEvent(false);
            }
            else
            {
                // Every failure stops the dialog's wait. Only a retryable failure reopens the
                // dialog if it is hidden and shows an error. A failure without retry shows nothing
                // further here.
                SignUpWithEmailDialog.GetInstance().StopWaiting();
                if (m.retry)
                {
                    if (!SignUpWithEmailDialog.GetInstance().IsVisible())
                    {
                        SignUpWithEmailDialog.ShowDialog();
                    }
                    // Uses the server's message unless it is null or empty, in which case the
                    // LB_ERROR_MSG_WITH_RETRY text from Env is shown.
                    SignUpWithEmailDialog.SetError(!string.IsNullOrEmpty(m.errorMessage) ? m.errorMessage : Env.GetString(DefaultKeySet.LB_ERROR_MSG_WITH_RETRY));
                }
            }
        }

        public void reqAfterRegisterJS(string javascript)
        {
        }

        /**
         * Process ingame login result.
         * @param m
         */
        public void ingameLoginResult(nio.cmd.SIngameLoginResult m)
        {
            if (m.success)
            {
                // In player state 0 the password is saved and the screen hidden with no relogin,
                // and USER keeps its current value. Any other state runs a full relogin with that
                // USER.
                if (Env.GetClient().listener.getPlayerState() == 0)
                {
                    LoginScreen.Reset();
                    Env.Put(DefaultKeySet.PASSWORD_ENCRYPTED, m.encryptedPassword);
                    Env.GetClient().SaveUserData();
                    LoginScreen.HideScreen();
                }
                else
                {
                    relogin(Env.GetString(DefaultKeySet.USER), m.encryptedPassword);
                    Env.GetClient().SaveUserData();
                }
            }
            else
            {
                // A failed login reopens the screen in Login mode and shows the server's error on
                // the login dialog.
                LoginScreen.ShowScreen(LoginScreen.ScreenMode.Login);
                LoginScreen.GetInstance().loginDialog.SetError(m.errorMsg);
            }
        }

        public void postLoadingActions()
        {
        }

        public void ResetDialogs()
        {
            SignUpWithEmailDialog.HideDialog();
            PersonalizeInfoDialog.HideDialog();
            ConfirmInfoDialog.HideDialog();
        }

        public void postReloadingActions()
        {
            LoginScreen.Reset();
            LoginScreen.HideScreen();
            ResetDialogs();
            guestTimeOut = false;
            // Clearing the action after running it keeps a later reload from repeating it.
            if (postReloginAction != null)
            {
                postReloginAction();
                postReloginAction = null;
            }
        }

        /**
         * Process Single Sign-On login result.
         * @param m
         */
        public void ssoLoginResult(nio.cmd.SSSOLoginResult m)
        {
            // A known name is handled like an in-game login. An open personalize dialog gets the
            // current USER passed on. Otherwise the Facebook user name is checked first.
            if (!m.showError)
            {
                if (m.nameAlreadyRegistered)
                {
                    if (Env.GetClient().listener.getPlayerState() == 0)
                    {
                        LoginScreen.Reset();
                        Env.Put(DefaultKeySet.PASSWORD_ENCRYPTED, m.encryptedPassword);
                        // Unlike ingameLoginResult, state 0 here also stores the server's user
                        // name, and the login screen is not hidden.
                        Env.Put(DefaultKeySet.USER, m.userName);
                        Env.GetClient().SaveUserData();
                    }
                    else
                    {
                        relogin(m.userName, m.encryptedPassword);
                        Env.GetClient().SaveUserData();
                    }
                }
                else if (PersonalizeInfoDialog.GetInstance().IsVisible())
                {
                    ConfirmInfoDialog.GetInstance().facebookLoginNewUser(Env.GetString(DefaultKeySet.USER), m.avatarUrl);
                }
                else
                {
                    // The checker validates the Facebook user name before the confirm dialog
                    // opens. A rejected name is replaced by the checker's suggested name.
                    NameChecker nameChecker = new NameChecker();
                    
                    nameChecker.onNameCheckComleted = (bool success, string errorMsg) =>
                    {
                        // Before either outcome, the sign-in screen is hidden if it is showing, so
                        // the confirm dialog is not shown over it.
                        if (LoginScreen.GetInstance().IsVisible() && LoginScreen.GetInstance().GetScreenMode() == LoginScreen.ScreenMode.SignIn)
                        {
                            LoginScreen.HideScreen();
                        }

                        if (success)
                        {
                            ConfirmInfoDialog.GetInstance().facebookLoginNewUser(FacebookConnector.Instance.UserName, m.avatarUrl);
                        }
                        else
                        {
                            ConfirmInfoDialog.GetInstance().facebookLoginNewUser(nameChecker.GetSuggestedName(), m.avatarUrl);
                        }
                    };
                    Debug.Log("FB:Suggested name = " + FacebookConnector.Instance.UserName);
                    nameChecker.Check(FacebookConnector.Instance.UserName);
                }
            }
            else
            {
                // Stops whichever waiting UI is active, or returns to the login screen if neither
                // is. In every error case SSO_ERROR is then set and the default error dialog
                // shown.
                if (PersonalizeInfoDialog.GetInstance().IsVisible())
                {
                    PersonalizeInfoDialog.GetInstance().StopWaiting();
                }
                else if (LoginScreen.GetInstance().IsVisible() && LoginScreen.GetInstance().GetScreenMode() == LoginScreen.ScreenMode.SignIn)
                {
                    LoginScreen.GetInstance().signInDialog.StopWaiting();
                }
                else
                {
                    Env.GetClient().listener.ReturnToLoginScreen();
                }

                Env.Put(DefaultKeySet.SSO_ERROR, true);
                DefaultErrorDialog.ShowDefaultError();
            }
        }

        /**
         * Process SSO registration result.
         * @param m
         */
        public void ssoRegisterResult(nio.cmd.SSSORegisterResult m)
        {
            if (!m.showError)
            {
                if (m.success)
                {
                    // State 0 only stores and saves the password, with no relogin, deferred action
                    // or tracking.
                    if (Env.GetClient().listener.getPlayerState() == 0)
                    {
                        Env.Put(DefaultKeySet.PASSWORD_ENCRYPTED, m.encryptedPassword);
                        Env.GetClient().SaveUserData();
                    }
                    else
                    {
                        Env.Put(DefaultKeySet.NEED_TO_SHOW_LANDING_SCREEN, false);
                        ConfirmInfoDialog.GetInstance().StopWaiting();
                        // Takes the name from the confirm dialog while it is visible, so a name
                        // edited there is used. Otherwise it uses USER from Env.
                        relogin(!ConfirmInfoDialog.GetInstance().IsVisible() ? Env.GetString(DefaultKeySet.USER) : ConfirmInfoDialog.GetInstance().getUserName(), m.encryptedPassword);
                        Env.GetClient().SaveUserData();
                        postReloginAction = delegate { ConfirmInfoDialog.GetInstance().success(); };
                        AppsFlyerManager.TrackCompletedRegistrationEvent(true);
                        FacebookConnector.TrackCompletedRegistrationEvent(true);
                    }
                }
                else
                {
                    // A failed registration clears USER and lets the confirm dialog be used again.
                    Env.Put(DefaultKeySet.USER, string.Empty);
                    ConfirmInfoDialog.GetInstance().StopWaiting();
                }
            }
            else
            {
                Env.Put(DefaultKeySet.USER, string.Empty);
                ConfirmInfoDialog.GetInstance().StopWaiting();
                
                Env.Put(DefaultKeySet.SSO_ERROR, true);

                // Unlike ssoLoginResult, the error path returns to the login screen only in player
                // state 0.
                if (Env.GetClient().listener.getPlayerState() == 0) 
                {
                    Env.GetClient().listener.ReturnToLoginScreen();
                }

                DefaultErrorDialog.ShowDefaultError();
            }
        }

        /**
         * Process password reminder request result.
         * @param m
         */
        public void requestCredentialsResult(nio.cmd.SRequestCredentialsResult m)
        {
            ForgotPasswordDialog.requestCredentialsResult(m.success);
        }
        
        public void changeUserNameResult(bool success)
        {
            Debug.Log("changeUserNameResult success: " + success);
            if (success)
            {
                // A name change keeps the stored encrypted password; only the name, taken from the
                // confirm dialog, changes.
                relogin(ConfirmInfoDialog.GetInstance().getUserName(), Env.GetString(DefaultKeySet.PASSWORD_ENCRYPTED));
                Env.GetClient().SaveUserData();
                postReloginAction = delegate { ConfirmInfoDialog.GetInstance().success(); };
            }
            else
            {
                ConfirmInfoDialog.GetInstance().StopWaiting();
            }
        }

        /// <summary>
        /// Completes guest creation requested by ChooseNameDialog.PlayNow. On success it stores the
        /// credentials and immediately sends an automatic in-game login.
        /// </summary>
        public void createGuestResult(bool success, string userName, string encryptedPassword)
        {
            if (success)
            {
                Env.Put(DefaultKeySet.NEED_TO_SHOW_LANDING_SCREEN, false);
                // A null or empty name keeps the USER already in Env, such as the one PlayNow
                // stored before calling createGuest.
                if (!string.IsNullOrEmpty(userName))
                {
                    Env.Put(DefaultKeySet.USER, userName);
                }
                Env.Put(DefaultKeySet.PASSWORD_ENCRYPTED, encryptedPassword);
                Env.Put(DefaultKeySet.AUTO_LOGIN, false);
                Env.GetClient().SaveUserData();
                Debug.Log("GuestEngine");
                Debug.Log(Env.GetString(DefaultKeySet.USER));
                // The login reads USER back from Env, so it carries either the server's name or
                // the kept one. Its third argument is false here, while LoginDialog.Login passes
                // true with the password typed in its view.
                nio.cmd.CIngameLogin login = new nio.cmd.CIngameLogin(Env.GetString(DefaultKeySet.USER), encryptedPassword, false);
                login.auto = true;
                login.elritecParam = Env.GetString(DefaultKeySet.ELRITEC_PARAM, string.Empty);
                login.elritecPostfix = Env.GetString(DefaultKeySet.URL_ELRITEC_POSTFIX, string.Empty);
                Env.GetClient().addMsg(login);
            }
            else
            {
                // Failure clears USER and ends the choose-name dialog's wait, so PlayNow accepts
                // input again.
                Env.Put(DefaultKeySet.USER, string.Empty);
                LoginScreen.GetInstance().chooseNameDialog.StopWaiting();
            }
        }

        
        /**
        * Show Personalize Dialog
        */
        public void showPersonalizeDialogIfNeeded(PersonalizeInfoDialog.CloseAction closeAction = PersonalizeInfoDialog.CloseAction.None)
        {
            // ENABLE_PERSONALIZE_DIALOG counts as true when unset. The visibility test keeps an
            // already open dialog from being shown again.
            if (Env.GetBoolean(DefaultKeySet.ENABLE_PERSONALIZE_DIALOG, true)
                && !PersonalizeInfoDialog.GetInstance().IsVisible())
            {
                PersonalizeInfoDialog.ShowDialog(closeAction);
            }
        }

        /**
         * Show login dialog from Login Screen
         */
        public void showLoginDialog()
        {
            LoginScreen.ShowScreen(LoginScreen.ScreenMode.Login);
        }

        /**
         * Show change username dialog from Login Screen
         */
        public void showChangeUserNameDialog()
        {
            LoginScreen.ShowScreen(LoginScreen.ScreenMode.ChooseUsername);
        }

        /**
             * Show finalize username dialog from Login Screen
             */
        public void showFinalizeUserNameDialog()
        {
            ConfirmInfoDialog.ShowDialog();
        }

        public bool guestReminder()
        {
            // Always returns false.
            return false;
        }

        public void guestGameLimit()
        {
            guestTimeOut = true;
        }

        

        /// <summary>
        /// Returns true when the login screen or any of the sign-up, personalize or confirm dialogs
        /// is visible.
        /// </summary>
        public bool IsShowingDialog()
        {
            bool showing = false;
            if (LoginScreen.GetInstance().IsVisible())
            {
                showing = LoginScreen.GetInstance().IsVisible();
            }
            if (SignUpWithEmailDialog.GetInstance().IsVisible() || PersonalizeInfoDialog.GetInstance().IsVisible() || ConfirmInfoDialog.GetInstance().IsVisible())
            {
                showing = true;
            }

            return showing;
        }
    }
}
