/*
 * Runs the guest name-choice step of the login screen. PlayNow clears any error, asks a
 * NameChecker to validate the typed name and marks the dialog as waiting. If the check passes, it
 * stores the name under USER and asks the client to create a guest with it. If it fails, it shows
 * the checker's message, if any, and stops waiting. View rebuilds the view with a cleared error
 * whenever the current one is reported null or destroyed.
 */
using System;
using UnityEngine;
using com.selmeren.client.content.dialogs.guest.view;
using com.selmeren.client.data;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.guest
{
    public class ChooseNameDialog : AbstractLoginDialogPresenter<IAbstractLoginDialogView>
    {
        #region Constructors

        public ChooseNameDialog()
        {
            SetError(string.Empty);
        }

        #endregion
        #region Public Methods

        private String getUserName()
        {
            return GetView<IChooseNameView>().GetUserName();
        }

        public void Back()
        {
            LoginScreen.GetInstance().SetScreenMode(LoginScreen.ScreenMode.SignIn);
        }

        public void PlayNow()
        {
            // Ignores repeated presses while a check or guest creation is still pending.
            if (!IsWaiting())
            {
                SetError(string.Empty);
                var check = new NameChecker();
                check.onNameCheckComleted = (bool success, string errorMsg) =>
                {
                    if (success)
                    {
                        // The name is read from the view again at callback time, not captured when
                        // PlayNow ran. On success the dialog keeps waiting;
                        // GuestEngine.createGuestResult stops it only if creation fails.
                        Env.Put(DefaultKeySet.USER, getUserName());
                        Env.GetClient().createGuest(getUserName());
                    }
                    else
                    {
                        // A null message leaves the cleared error in place but still ends the
                        // wait.
                        if (errorMsg != null)
                        {
                            SetError(errorMsg);
                        }
                        StopWaiting();
                    }
                };
                check.Check(getUserName());
                StartWaiting();
                
            }
        }

        public void TermsAndConditions()
        {
            Application.OpenURL(Env.GetString(DefaultKeySet.TERMS_AND_CONDITIONS_URL));
        }

        public void SetError(String text)
        {
            GetView<IChooseNameView>().SetError(text);
        }

        #endregion
        #region Protected Methods

        protected override IAbstractLoginDialogView CreateView()
        {
            return ChooseNameViewPhone.Create(this);
        }

        #endregion
        #region Property

        public override IAbstractLoginDialogView View
        {
            get
            {
                return GetViewSafely();
            }
        }

        private IAbstractLoginDialogView GetViewSafely()
        {

            // A freshly created view is initialised and given an empty error. That SetError call
            // reaches the view through GetView rather than View.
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
