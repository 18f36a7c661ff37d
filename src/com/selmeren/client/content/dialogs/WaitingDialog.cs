/*
 * Static front end for the waiting indicator. It pairs a dialog view with a native waiting
 * animation that is started and stopped through AWaitingAnimationCaller. Show and ShowOnTop create
 * the single instance on demand, start the animation and show the view. Hide hides the view only
 * if an instance exists but always stops the animation. The AnimOnly methods toggle just the
 * animation and leave the dialog as it is.
 */
using UnityEngine;
using Code.Plugins.Android;

using com.selmeren.util;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs
{
    public class WaitingDialog : SimplePresenter<IWaitingDialog>
    {
        /// <summary>
        /// Created by Show or ShowOnTop and then kept for later calls.
        /// </summary>
        private static WaitingDialog instance;

        public WaitingDialog()
        {
        }

        private static void WaitingAnimationCreate()
        {
            AWaitingAnimationCaller.WaitingAnimationCreate();
        }
        
        private static void WaitingAnimationRemove()
        {
            AWaitingAnimationCaller.WaitingAnimationRemove();
        }

        public static void Show()
        {
            if( instance == null )
            {
                instance = new WaitingDialog();
            }

            WaitingAnimationCreate();

            instance.show();
        }
		
        public static void ShowOnTop()
        {
            if( instance == null )
            {
                instance = new WaitingDialog();
            }

            WaitingAnimationCreate();
            instance.showOnTop();
        }

        public static void Hide()
        {
            if( instance != null )
            {
                instance.hide();
            }
            
            // Runs even when no instance exists, so an animation started by ShowAnimOnly is
            // stopped too.
            WaitingAnimationRemove();
        }

        public static void ShowAnimOnly()
        {
            WaitingAnimationCreate();
        }

        public static void HideAnimOnly()
        {
            WaitingAnimationRemove();
        }
        
        protected override IWaitingDialog CreateView()
        {
            return WaitingDialogViewPhone.Create ();
        }

        public void show()
        {
            View.Show();
        }

        public void showOnTop()
        {
            View.ShowOnTop();
        }

        public void hide()
        {
            View.Hide();
        }
        
        public override IWaitingDialog View
        {
            get
            {
                return GetViewSafely();
            }
        }
        
        /// <summary>
        /// Recreates the view when it is null or destroyed, so the long-lived instance can be shown
        /// again after its view was torn down.
        /// </summary>
        IWaitingDialog GetViewSafely()
        {
            if(view.IsNullOrDestroyed())
            {
                view = CreateView();
            }
            return view;
        }
    }
}
