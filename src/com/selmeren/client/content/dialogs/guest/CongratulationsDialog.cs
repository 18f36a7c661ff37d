/*
 * Shows a shared congratulations screen, opened by ConfirmInfoDialog once the player may start.
 * PlayNow only hides it, and the view is rebuilt if its Unity component was destroyed.
 */
using com.selmeren.client.content.dialogs.guest.view;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.guest {

    public class CongratulationsDialog : AbstractLoginDialogPresenter<IAbstractLoginDialogView> {
        private static CongratulationsDialog instance;

        public CongratulationsDialog ()
            : base () {
        }

        protected static CongratulationsDialog Instance {
            get { return instance ?? (instance = new CongratulationsDialog ()); }
        }

        public static void ShowDialog () {
            Instance.Show ();
        }

        /// <summary>
        /// Closing is the only action; nothing is sent to the server from here.
        /// </summary>
        public void PlayNow () {
            this.Hide ();
        }

        protected override IAbstractLoginDialogView CreateView () {
            return CongratulationsDialogViewPhone.Create ( this );
        }

        public override IAbstractLoginDialogView View {
            get { return this.GetViewSafely (); }
        }

        /// <summary>
        /// Rebuilds and initialises the view when the stored component is null or destroyed, so a
        /// reopened dialog never uses a dead object.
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
