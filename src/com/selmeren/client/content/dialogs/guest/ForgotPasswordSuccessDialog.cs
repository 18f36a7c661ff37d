/*
 * Confirms that a credentials request succeeded, through one shared instance. ShowDialog passes
 * the view whether the request was made by email before opening it. The view is recreated if its
 * Unity component was destroyed.
 */
using com.selmeren.client.content.dialogs.guest.view;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.guest {

    public class ForgotPasswordSuccessDialog : AbstractLoginDialogPresenter<IAbstractLoginDialogView> {
        private static ForgotPasswordSuccessDialog instance;

        public ForgotPasswordSuccessDialog ()
            : base () {
        }

        protected static ForgotPasswordSuccessDialog Instance {
            get { return instance ?? (instance = new ForgotPasswordSuccessDialog ()); }
        }

        public void SetMailEntered ( bool mailEntered ) {
            this.GetView<IForgotPasswordSuccessDialogView> ().SetMailEntered ( mailEntered );
        }

        /// <summary>
        /// The flag is written before Show, so the view already holds it when it becomes visible;
        /// the call also creates the instance and its view on first use.
        /// </summary>
        public static void ShowDialog ( bool mailEntered ) {
            Instance.SetMailEntered ( mailEntered );
            Instance.Show ();
        }

        public static void HideDialog () {
            Instance.Hide ();
        }

        protected override IAbstractLoginDialogView CreateView () {
            return ForgotPasswordSuccessViewPhone.Create ( this );
        }

        public override IAbstractLoginDialogView View {
            get { return this.GetViewSafely (); }
        }

        /// <summary>
        /// Recreates and initialises the view when the current component is null or destroyed.
        /// </summary>
        private IAbstractLoginDialogView GetViewSafely () {
            if ( ( (UnityEngine.Component)this.view ).IsNullOrDestroyed () ) {
                this.view = this.CreateView ();
                this.view.Init ();
            }
            return this.view;
        }
    }
}
