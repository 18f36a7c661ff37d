/*
 * Runs the name and avatar confirmation step before play, as one lazily created shared instance.
 * PlayNow checks the terms box, which is required only for Facebook users. If the name differs
 * from the stored USER value, it runs an asynchronous NameChecker, otherwise it continues
 * directly. Facebook users get a CFacebookRegister command, and other users either queue a name
 * message or move on to CongratulationsDialog. facebookLoginNewUser either registers the suggested
 * name silently or shows this dialog prefilled. The view is rebuilt whenever its Unity component
 * has been destroyed.
 */
using com.selmeren.client.content.dialogs.guest.view;
using com.selmeren.client.data;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.content.dialogs.guest {

    public class ConfirmInfoDialog : AbstractLoginDialogPresenter<IAbstractLoginDialogView> {
        /// <summary>
        /// Shared instance, created on first use of Instance and kept for the life of the process.
        /// </summary>
        private static ConfirmInfoDialog instance;

        public ConfirmInfoDialog ()
            : base () {
            this.SetError ( string.Empty );
        }

        protected static ConfirmInfoDialog Instance {
            get { return instance ?? (instance = new ConfirmInfoDialog ()); }
        }

        public void TermsOfUse () {
            Application.OpenURL ( Env.GetString ( DefaultKeySet.TERMS_AND_CONDITIONS_URL ) );
        }

        /// <summary>
        /// Show runs first, so its ReinitDialog call happens before the name and avatar are
        /// written; both are taken from the stored USER value.
        /// </summary>
        public static void ShowDialog () {
            Instance.Show ();
            Instance.SetUsername ( Env.GetString ( DefaultKeySet.USER ) );
            Instance.SetAvatar ( Env.GetString ( DefaultKeySet.USER ) );
        }

        public override void Show () {
            base.Show ();
            WaitingDialog.Hide ();
            this.GetView<IConfirmInfoDialogView> ().ReinitDialog ();
        }

        public void SetUsername ( string text ) {
            this.GetView<IConfirmInfoDialogView> ().SetUserName ( text );
        }

        public void SetAvatar ( string name ) {
            this.GetView<IConfirmInfoDialogView> ().SetAvatar ( name );
        }

        /// <summary>
        /// Checks the field rather than Instance so that hiding a dialog that was never opened does
        /// not create one and its view.
        /// </summary>
        public static void HideDialog () {
            if ( instance == null ) {
                return;
            }
            Instance.Hide ();
        }

        public static ConfirmInfoDialog GetInstance () {
            return Instance;
        }

        protected override IAbstractLoginDialogView CreateView () {
            return ConfirmInfoDialogViewPhone.Create ( this );
        }

        /// <summary>
        /// After the base close, the client returns to the login screen only when the listener
        /// reports player state 0.
        /// </summary>
        public override void Close () {
            base.Close ();
            if ( Env.GetClient ().listener.getPlayerState () == 0 ) {
                Env.GetClient ().ShowLoginScreen ();
            }
        }

        /// <summary>
        /// The terms check blocks only Facebook users; other users pass whatever termsSelected is.
        /// Waiting starts before any branch and is stopped by each branch except the non-Facebook
        /// changed-name success.
        /// </summary>
        public void PlayNow ( bool termsSelected ) {
            if ( Env.GetClient ().listener.isFacebook () && !termsSelected ) {
                this.SetError ( Env.GetString ( DefaultKeySet.ERROR_OVERLAY_TERMS ) );
            } else {
                this.StartWaiting ();
                if ( this.getUserName () != Env.GetString ( DefaultKeySet.USER ) ) {
                    NameChecker nameChecker = new NameChecker ();
                    // Called when the name check finishes. On failure with a null errorMsg, the
                    // earlier error text stays on screen.
                    nameChecker.onNameCheckComleted = delegate ( bool success, string errorMsg ) {
                        if ( success ) {
                            this.SetError ( string.Empty );
                            if ( Env.GetClient ().listener.isFacebook () ) {
                                this.sendRegisterMessage ();
                                StopWaiting ();
                                this.Hide ();
                            } else {
                                // The new name is stored and message 705 is queued with it. This
                                // branch leaves waiting on and the dialog open.
                                Env.Put ( DefaultKeySet.USER, this.getUserName () );
                                Env.GetClient ().addMsg ( new Msg.Str ( 705, this.getUserName () ) );
                            }
                        } else {
                            if ( errorMsg != null ) {
                                this.SetError ( errorMsg );
                            }
                            this.StopWaiting ();
                        }
                    };
                    nameChecker.Check ( this.getUserName () );
                } else if ( Env.GetClient ().listener.isFacebook () ) {
                    this.sendRegisterMessage ();
                    this.StopWaiting ();
                    this.Hide ();
                } else {
                    this.success ();
                }
            }
        }

        /// <summary>
        /// The third argument is true when no USER value was stored, so it must be computed before
        /// Env.Put below overwrites USER with the chosen name.
        /// </summary>
        private void sendRegisterMessage () {
            Env.GetClient ().addMsg (
                new CFacebookRegister (
                    this.getUserName (),
                    Env.GetClient ().getFacebookAuthToken (),
                    Env.GetString ( DefaultKeySet.USER ) == string.Empty,
                    0 ) );
            Env.Put ( DefaultKeySet.USER, this.getUserName () );
        }

        public void success () {
            this.StopWaiting ();
            this.Hide ();
            CongratulationsDialog.ShowDialog ();
        }

        public string getUserName () {
            return this.GetView<IConfirmInfoDialogView> ().GetUserName ();
        }

        public void SetError ( string text ) {
            this.GetView<IConfirmInfoDialogView> ().SetError ( text );
        }

        /// <summary>
        /// With SKIP_CHOOSE_NAME_FOR_FACEBOOK set and a non-empty suggestion, registration is sent
        /// at once and the dialog is never shown. Otherwise PersonalizeInfoDialog is closed and
        /// this one opens, clearing any old error.
        /// </summary>
        public void facebookLoginNewUser ( string suggestedName, string avatarUrl = null ) {
            this.StopWaiting ();
            if ( Env.GetBoolean ( DefaultKeySet.SKIP_CHOOSE_NAME_FOR_FACEBOOK, false ) && !string.IsNullOrEmpty ( suggestedName ) ) {
                Env.GetClient ().addMsg (
                    new CFacebookRegister (
                        suggestedName,
                        Env.GetClient ().getFacebookAuthToken (),
                        Env.GetString ( DefaultKeySet.USER ) == string.Empty,
                        0 ) );
                Env.Put ( DefaultKeySet.USER, suggestedName );
            } else {
                this.SetError ( string.Empty );
                PersonalizeInfoDialog.HideDialog ();
                this.Show ();

                if ( suggestedName != null ) {
                    this.GetView<IConfirmInfoDialogView> ().SetUserName ( suggestedName );
                    // An avatar URL is applied only when a name was suggested. With a null name
                    // the default avatar is shown instead.
                    if ( avatarUrl != null ) {
                        this.SetAvatar ( avatarUrl );
                    }
                } else {
                    this.GetView<IConfirmInfoDialogView> ().SetDefaultAvatar ();
                }
            }
        }

        public override IAbstractLoginDialogView View {
            get { return this.GetViewSafely (); }
        }

        /// <summary>
        /// A destroyed Unity object tests as null through IsNullOrDestroyed. In that case a fresh
        /// view is created and initialised, and its error text is cleared.
        /// </summary>
        private IAbstractLoginDialogView GetViewSafely () {
            if ( ( ( Component )this.view ).IsNullOrDestroyed () ) {
                this.view = this.CreateView ();
                this.view.Init ();
                this.SetError ( string.Empty );
            }
            return this.view;
        }
    }
}
