/*
 * Phone container for the login screen. Sub-dialog views are parented under its RectTransform, and
 * SwitchView hides the current view before showing the next.
 */
using com.selmeren.client.gui.ugui;
using UnityEngine;

namespace com.selmeren.client.content.dialogs.guest.view
{
    public class LoginScreenViewPhone : RectTransformPanel, ILoginScreenView
    {
        private IAbstractLoginDialogView activeView;

        /// <summary>
        /// create instance of view.
        /// </summary>
        public static LoginScreenViewPhone Create()
        {
            LoginScreenViewPhone View = Env.GetPrefab2("LoginScreen/LoginScreen").GetComponent<LoginScreenViewPhone>();
            View.gameObject.SetActive(true);
            return View;
        }

        /// <summary>
        /// The as-cast gives null for a view that is not a RectTransformPanel, and the call then
        /// throws. Passing false keeps the view's local layout.
        /// </summary>
        public void AddSubView(IAbstractLoginDialogView view)
        {
            (view as RectTransformPanel).RectTransform.SetParent(this.RectTransform, false);
        }

        public bool IsVisible()
        {
            return this.gameObject.activeSelf;
        }

        public void SwitchView(IAbstractLoginDialogView view)
        {
            // Switching to the view that is already active does nothing.
            if (view != activeView)
            {
                if (activeView != null)
                {
                    activeView.Hide();
                }
                view.Show();
                activeView = view;
            }
        }
    }
}
