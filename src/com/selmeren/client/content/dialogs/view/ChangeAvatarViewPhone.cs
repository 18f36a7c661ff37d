/*
 * Builds the phone change-avatar sheet: Create takes the component from the ChangeAvatar prefab,
 * binds each of the four buttons directly to a presenter method and sets each button's localized
 * label. The presenter then shows or hides the remove button through DisableRemoveBtn and
 * EnableRemoveBtn.
 */
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs.view
{ 
    public class ChangeAvatarViewPhone : InternalDialog3D
    {
        [SerializeField]
        private Button takePhotoBtn;
        [SerializeField]
        private Text takePhotoLbl;
        [SerializeField]
        private Button browseFromGalleryBtn;
        [SerializeField]
        private Text browseFromGalleryLbl;
        [SerializeField]
        private Button removePhotoBtn;
        [SerializeField]
        private Text removePhotoLbl;
        [SerializeField]
        private Button cancelBtn;
        [SerializeField]
        private Text cancelLbl;

        /// <summary>
        /// Listeners are added as method groups, so each click calls the presenter with no
        /// view-side logic; cancel maps to presenter.Hide.
        /// </summary>
        public static ChangeAvatarViewPhone Create(ChangeAvatar presenter)
        {
            var gameObject = Env.GetPrefab2("ChangeAvatar", false);
            ChangeAvatarViewPhone changeAvatarView =  gameObject.GetComponent<ChangeAvatarViewPhone>();
            changeAvatarView.takePhotoBtn.onClick.AddListener(presenter.TakeCameraPhoto);
            changeAvatarView.takePhotoLbl.text = Env.GetString(data.DefaultKeySet.LB_TAKE_PHOTO);
            changeAvatarView.browseFromGalleryBtn.onClick.AddListener(presenter.TakeExistingPhoto);
            changeAvatarView.browseFromGalleryLbl.text = Env.GetString(data.DefaultKeySet.LB_CHOOSE_EXIST_PHOTO);
            changeAvatarView.removePhotoBtn.onClick.AddListener(presenter.RemovePhoto);
            changeAvatarView.removePhotoLbl.text = Env.GetString(data.DefaultKeySet.LB_REMOVE_PHOTO);
            changeAvatarView.cancelBtn.onClick.AddListener(presenter.Hide);
            changeAvatarView.cancelLbl.text = Env.GetString(data.DefaultKeySet.LB_CANCEL);
            return changeAvatarView;
        }

        public void DisableRemoveBtn()
        {
            // Deactivates the whole button object rather than making it non-interactable, so a
            // layout group drops it from the arrangement.
            removePhotoBtn.gameObject.SetActive(false);
        }

        public void EnableRemoveBtn()
        {
            removePhotoBtn.gameObject.SetActive(true);
        }
    }
}
