/*
 * Sends a password-recovery request for one text entry that may hold either an email address or a
 * user name. RequestPassword tests the email pattern first, then the configured name pattern. It
 * sends a CRequestCredentials command with only the matching field set and enters the waiting
 * state. The static requestCredentialsResult callback ends waiting and uses the remembered input
 * kind either to pick an error message or to open the success dialog.
 */
using System.Text.RegularExpressions;
using com.selmeren.client.content.dialogs.guest.view;
using com.selmeren.client.data;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.guest {

    public class ForgotPasswordDialog : AbstractLoginDialogPresenter<IAbstractLoginDialogView> {
        /// <summary>
        /// Built from the PLAYER_NAME_REGEX configuration in the constructor, so that value must be
        /// available before Instance is first read.
        /// </summary>
        private  readonly Regex userNameRegexp;
        private readonly Regex emailRegexp;

        /// <summary>
        /// Records whether the last sent request used an email address. requestCredentialsResult
        /// reads it later to choose its wording.
        /// </summary>
        private bool mailEntered;
        private static ForgotPasswordDialog instance;

        public ForgotPasswordDialog ()
            : base () {
            this.userNameRegexp = new Regex ( Env.GetString ( DefaultKeySet.PLAYER_NAME_REGEX ) );
            this.emailRegexp = new Regex ( @"([a-zA-Z0-9_\.\-])+\@(([a-zA-Z0-9\-])+\.)+([a-zA-Z]{2,6})" );
            this.SetError ( string.Empty );
        }

        protected static ForgotPasswordDialog Instance {
            get { return instance ?? (instance = new ForgotPasswordDialog ()); }
        }

        public static void ShowDialog () {
            Instance.Show ();
        }

        /// <summary>
        /// Unlike ConfirmInfoDialog.HideDialog, this goes through Instance and so creates the
        /// dialog if none exists yet.
        /// </summary>
        public static void HideDialog () {
            Instance.Hide ();
        }

        /// <summary>
        /// The IsWaiting guard drops presses while a request is outstanding, so no duplicate
        /// commands are queued. Email is tried first, so text matching both patterns is sent as an
        /// email; for example, input containing an address goes out as (null, text).
        /// </summary>
        public void RequestPassword () {
            if ( !this.IsWaiting () ) {
                string text = this.GetView<IForgotPasswordDialogView> ().GetUserName ();
                if ( this.checkEmail ( text ) ) {
                    this.mailEntered = true;
                    this.sendRequestMsg ( null, text );
                } else if ( this.checkName ( text ) ) {
                    this.mailEntered = false;
                    this.sendRequestMsg ( text, null );
                } else {
                    this.SetError ( Env.GetString ( DefaultKeySet.LB_NAME_ERROR ) );
                }
            }
        }

        /// <summary>
        /// Exactly one of userName and email is non-null. The two extra parameters fall back to
        /// empty strings when not configured.
        /// </summary>
        private void sendRequestMsg ( string userName, string email ) {
            CRequestCredentials cmd = new CRequestCredentials ( userName, email );
            cmd.elritecParam = Env.GetString ( DefaultKeySet.ELRITEC_PARAM, string.Empty );
            cmd.elritecPostfix = Env.GetString ( DefaultKeySet.URL_ELRITEC_POSTFIX, string.Empty );
            Env.GetClient ().addMsg ( cmd );
            this.StartWaiting ();
        }

        private bool checkName ( string s ) {
            bool result;
            if ( !this.userNameRegexp.IsMatch ( s ) ) {
                this.SetError ( Env.GetString ( DefaultKeySet.LB_NAME_ERROR ) );
                this.GetView<IForgotPasswordDialogView> ().SetUserName ( string.Empty );
                result = false;
            } else {
                this.SetError ( string.Empty );
                result = true;
            }
            return result;
        }

        /// <summary>
        /// A failed email match leaves the error text untouched, so checkName decides what the user
        /// sees.
        /// </summary>
        private bool checkEmail ( string s ) {
            bool result;
            if ( !this.emailRegexp.IsMatch ( s ) ) {
                result = false;
            } else {
                this.SetError ( string.Empty );
                result = true;
            }
            return result;
        }

        public void SetError ( string text ) {
            this.GetView<IForgotPasswordDialogView> ().SetError ( text );
        }

        /// <summary>
        /// Static because it is called as a server reply handler; it acts on the shared instance.
        /// On failure the dialog stays open with an email or user-name specific message.
        /// </summary>
        public static void requestCredentialsResult ( bool success ) {
            Instance.StopWaiting ();
            if ( success ) {
                Instance.Hide ();
                ForgotPasswordSuccessDialog.ShowDialog ( Instance.mailEntered );
            } else {
                string text;
                if ( Instance.mailEntered ) {
                    text = Env.GetString ( DefaultKeySet.LB_FORGOT_ERROR_NOTFOUND_EMAIL );
                } else {
                    text = Env.GetString ( DefaultKeySet.LB_FORGOT_ERROR_NOTFOUND_USERNAME );
                }
                Instance.SetError ( text );
            }
        }

        protected override IAbstractLoginDialogView CreateView () {
            return ForgotPasswordDialogViewPhone.Create ( this );
        }

        public override IAbstractLoginDialogView View {
            get { return this.GetViewSafely (); }
        }

        /// <summary>
        /// Creates and initialises a new view when the old component is null or destroyed, then
        /// clears any leftover error text.
        /// </summary>
        private IAbstractLoginDialogView GetViewSafely () {
            if ( ( (UnityEngine.Component)this.view ).IsNullOrDestroyed () ) {
                this.view = this.CreateView ();
                this.view.Init ();
                this.SetError ( string.Empty );
            }
            return this.view;
        }
    }
}
