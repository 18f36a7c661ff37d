/*
 * Runs the username and password login step. Login ignores calls while waiting and clears the
 * error. It then checks that the name is not empty and the password matches the PASSWORD_REGEX
 * pattern from Env. If both pass, it stores the name as USER, sends a CIngameLogin with the typed
 * password and starts waiting. GuestEngine.ingameLoginResult shows a failed login's error through
 * this dialog's SetError.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using com.selmeren.client.content.dialogs.guest.view;
using com.selmeren.client.data;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.guest
{
    public class LoginDialog : AbstractLoginDialogPresenter<ILoginView>
    {
        /// <summary>
        /// Built once in the constructor from Env, so later changes to that setting do not reach an
        /// existing dialog.
        /// </summary>
        private readonly Regex passRegexp;

        #region Constructors

        public LoginDialog()
        {
            passRegexp = new Regex(Env.GetString(DefaultKeySet.PASSWORD_REGEX));
            // SetError goes through View, so constructing the dialog also creates and initialises
            // its view.
            SetError(string.Empty);
        }
        #endregion

        #region Public Methods

        public void Back()
        {
            LoginScreen.GetInstance().SetScreenMode(LoginScreen.ScreenMode.SignIn);
        }

        public void Login()
        {
            if (!IsWaiting())
            {
                SetError(string.Empty);
                // Short-circuit order means an empty name reports only the name error, and the
                // password is not tested.
                if (checkName() && checkPass())
                {
                    Env.Put(DefaultKeySet.USER, getLogin());
                    var login = new nio.cmd.CIngameLogin(getLogin(), getPass(), true);
                    login.elritecParam =  Env.GetString(DefaultKeySet.ELRITEC_PARAM, string.Empty);
                    login.elritecPostfix =  Env.GetString(DefaultKeySet.URL_ELRITEC_POSTFIX, string.Empty);
                    Env.GetClient().addMsg(login);
                    StartWaiting();
                }
            }
        }

        public void ForgotPass()
        {
            ForgotPasswordDialog.ShowDialog();
        }
          
        #endregion

        #region Helpers

        private bool checkPass()
        {
            // IsMatch succeeds on a match anywhere in the text unless the configured pattern is
            // anchored.
            if (!passRegexp.IsMatch(getPass()))
            {
                SetError(Env.GetString(DefaultKeySet.LB_PASSWORD_ERROR));
                return false;
            }
            return true;
        }

        private bool checkName()
        {
            // Only an empty name is rejected; a name of spaces passes.
            if (getLogin().Length <= 0)
            {
                SetError(Env.GetString(DefaultKeySet.LB_NAME_ERROR));
                return false;
            }
            return true;
        }

        #endregion Helpers
        #region private Methods

        public String getLogin()
        {
            return View.GetUserName();
        }

        public String getPass()
        {
            return View.GetPass();
        }

        public void SetError(String text)
        {
            View.SetError(text);
        }

        #endregion
        #region Protected Methods

        protected override ILoginView CreateView()
        {
            return LoginViewPhone.Create(this);
        }

        #endregion

        #region Property

        public override ILoginView View
        {
            get
            {
                return GetViewSafely();
            }
        }

        private ILoginView GetViewSafely()
        {

            // The SetError call below goes back through View. That does not loop, because view has
            // already been replaced by the new instance.
            if (((Component)view).IsNullOrDestroyed())
            {
                view = CreateView();
                view.Init();
                SetError(String.Empty);
            }
            return view;
        }
        #endregion
    }
}
