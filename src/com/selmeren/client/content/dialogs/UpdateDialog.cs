/*
 * Shows an update prompt through one static instance and handles the player's choice. Update opens
 * the configured Android update URL. NoUpdate and Close both record that play continues without
 * updating and, when the listener's player state is 0, call sEndParams before hiding. The View
 * property rebuilds the view if it was destroyed, so the static instance keeps working after its
 * view is lost.
 */
using com.selmeren.client.content.dialogs.view;
using com.selmeren.client.data;

using UnityEngine;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs
{
    public class UpdateDialog : SimplePresenter<IUpdateDialogView>
    {
        private static UpdateDialog instance;

        private UpdateDialog()
        {
            
        }

        protected override IUpdateDialogView CreateView()
        {
            return UpdateDialogViewPhone.Create(this);
        }

        /// <summary>
        /// Creates the instance on first use; later calls reuse it and pass the new texts and force
        /// flag to the view.
        /// </summary>
        public static void Show(string header, string title, string body, bool isForceUpdate)
        {
            if(instance == null)
            {
                instance = new UpdateDialog();
            }

            instance.View.Show(header, title, body, isForceUpdate);
        }

        public static void Hide()
        {
            // Does nothing if Show has never run.
            if ( instance == null) return;

            instance.View.Hide();
        }

        public void Update()
        {
            View.Hide();

            string url = Env.GetString(DefaultKeySet.ANDROID_UPDATE_URL);

            Application.OpenURL(url);
        }

        public void NoUpdate()
        {
            Env.Put(DefaultKeySet.PLAY_WITHOUT_UPDATE, true);

            // sEndParams is called only while the player state is 0; in any other state the choice
            // is just stored.
            if(Env.GetClient().listener.getPlayerState() == 0)
            {
                Env.GetClient().listener.sEndParams();
            }

            View.Hide();
        }

        public void Close()
        {
            Env.Put(DefaultKeySet.PLAY_WITHOUT_UPDATE, true);

            if(Env.GetClient().listener.getPlayerState() == 0)
            {
                Env.GetClient().listener.sEndParams();
            }

            View.Hide();
        }
        
        public override IUpdateDialogView View
        {
            get
            {
                return GetViewSafely();
            }
        }
        
        IUpdateDialogView GetViewSafely()
        {
            if(view.IsNullOrDestroyed())
            {
                view = CreateView();
            }
            return view;
        }
    }
}
