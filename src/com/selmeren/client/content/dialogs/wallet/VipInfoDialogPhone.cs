/*
 * Shows the VIP info dialog through one lazily created static instance that is reused across
 * calls. The View property rebuilds and re-initializes the view whenever the held one is null or
 * destroyed, so Show still works after Unity has destroyed the earlier dialog object.
 */
using com.selmeren.client.content.dialogs.wallet.view;
using com.selmeren.client.data;
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.content.dialogs.wallet
{
    public class VipInfoDialogPhone : SimplePresenter<VipInfoDialogPhoneView>
    {
        private static VipInfoDialogPhone Instance;

        public VipInfoDialogPhone()
        {
            view.Init(this);
        }

        protected override VipInfoDialogPhoneView CreateView()
        {
            return VipInfoDialogPhoneView.Create();
        }

        public static void Show()
        {
            if (Instance == null)
            {
                Instance = new VipInfoDialogPhone();
            }

            Env.ShowDialogOnTop(Instance.View);
        }

        public static void Hide()
        {
            // Does nothing if Show has never run.
            if (Instance != null)
                Instance.close();
        }

        public void close()
        {
            View.Hide();
        }

        public override VipInfoDialogPhoneView View
        {
            get { return GetViewSafely(); }
        }

        private VipInfoDialogPhoneView GetViewSafely()
        {
            if (view.IsNullOrDestroyed())
            {
                view = CreateView();
                view.Init(this);
            }

            return view;
        }
    }
}
