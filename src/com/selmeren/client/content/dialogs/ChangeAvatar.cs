/*
 * Presents the avatar-change choices on Android: take a new photo, pick one from the album, or
 * remove the current avatar. A lazily created single instance owns a phone view that is rebuilt
 * whenever it has been destroyed. Show stores a one-shot callback and sets the static auto-upload
 * flag on the picker listener. The two photo actions open the native picker, hide the view and
 * then fire the callback.
 */
using System;

using com.selmeren.client.content.dialogs.view;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using Plugins;

namespace com.selmeren.client.content.dialogs
{
    public class ChangeAvatar : Presenter<ChangeAvatarViewPhone>
    {
        private ChangeAvatar()
        {
            view = ChangeAvatarViewPhone.Create(this);
        }
        
        private static ChangeAvatar instance = null;
        /// <summary>
        /// Created on first access; later reads return the same presenter.
        /// </summary>
        public static ChangeAvatar INSTANCE
        {
            get
            {
                return instance != null ? instance : instance = new ChangeAvatar();
            }
        }

        /// <summary>
        /// Callback from the last Show; it runs at most once and is then cleared.
        /// </summary>
        private Action onChange;
        
        public void Show(bool autoUpload = false, bool showRemoveBtn = false, Action onChange = null)
        {
            this.onChange = onChange;
            
            // The flag is static, so the latest Show decides it for every later pick until Show is
            // called again.
            ImagePickerListener.autoUpload = autoUpload;
            
            View.ShowOnTop();

            if(showRemoveBtn)
            {
                View.EnableRemoveBtn();
            }
            else
            {
                View.DisableRemoveBtn();
            }
        }
        
        public void Hide()
        {
            View.Hide();
            View.DisableRemoveBtn();
        }

        public void TakeCameraPhoto()
        {
            EtceteraAndroid.promptToTakePhoto( "photoImage.jpg");
			Env.GetClient().needToCloseSocket = false;
            Hide();
            
            if(onChange != null)
            {
                // Clearing after the call keeps a second photo action from running the same
                // callback unless Show supplies it again.
                onChange();
                onChange = null;
            }
        }
        
        public void TakeExistingPhoto()
        {
            EtceteraAndroid.promptForPictureFromAlbum("albumImage.jpg");
			Env.GetClient().needToCloseSocket = false;
            Hide();
            
            if(onChange != null)
            {
                onChange();
                onChange = null;
            }
        }
        
        public void RemovePhoto()
        {
            // Removal sends the player's name with the stored encrypted password. It does not run
            // the onChange callback.
            ImagePickerListener.RemoveAvatar(Env.GetMe().getName(), Env.GetString(DefaultKeySet.PASSWORD_ENCRYPTED));
            Hide();
        }

        public override ChangeAvatarViewPhone View
        {
            get
            {
                return GetViewSafely();
            }
        }
        /// <summary>
        /// Recreates the view when it is null or its Unity object has been destroyed, so the
        /// long-lived instance never hands out a dead view.
        /// </summary>
        ChangeAvatarViewPhone GetViewSafely()
        {
            if(view.IsNullOrDestroyed())
            {
                view = ChangeAvatarViewPhone.Create(this);
            }
            return view;
        }
    }
}
