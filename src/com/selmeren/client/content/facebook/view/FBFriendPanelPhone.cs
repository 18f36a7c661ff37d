/*
 * A list row for one friend in the send-gift view: it shows the avatar and name and mirrors a
 * toggle into a selected flag, reporting user changes to the parent view so that its select-all
 * button can be refreshed.
 */
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.facebook.data;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.facebook.view
{
    public class FBFriendPanelPhone : RectTransformPanel
    {
        [SerializeField] private TextMeshProUGUI nameLabel;
        [SerializeField] private AvatarImageSquare avatar;
        
        [SerializeField] private Toggle check;
        
        private FBFriend _friend;
        private bool _selected;
        private FBSendGiftViewPhone parentView;

        public static FBFriendPanelPhone Create(FBFriend friend, FBSendGiftViewPhone parentView)
        {
            var go = Env.GetPrefab2("FacebookRequestsManager/FBFriendPanel");
            var panel = go.GetComponent<FBFriendPanelPhone>();
            panel.Init(friend, parentView);
            panel.gameObject.SetActive(true);
            return panel;
        }

        public void Init(FBFriend friend, FBSendGiftViewPhone parentView)
        {
            _friend = friend;
            this.parentView = parentView;


            friend.ApplyAvatar(avatar);

            nameLabel.text = friend.name;

            check.onValueChanged.AddListener(checkListener);
            _selected = true;
        }

        void checkListener(bool value)
        {

            // Runs only for toggles made by the user, because the selected setter detaches this
            // listener before changing the toggle itself.
            selected = value;
            parentView.updateSelectAllButton();
        }

        public FBFriend friend
        {
            get { return _friend; }
        }

        public bool selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // Detaching the listener while isOn changes keeps the setter from calling back
                // into the parent, so a select-all pass over many rows does not trigger one parent
                // update per row.
                check.onValueChanged.RemoveListener(checkListener);
                check.isOn = value;
                check.onValueChanged.AddListener(checkListener);
            }
        }
    }
}
