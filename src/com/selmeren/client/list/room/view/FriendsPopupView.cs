/*
 * Popup listing friend names on a background button. A hidden template item is cloned for each
 * name. Clicking the background sends the click to the presenter's onInput.
 */
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.room.view {
    public class FriendsPopupView : MonoBehaviour {
        [SerializeField]
        private Button backgroundFriend;
        [SerializeField]
        private GameObject friendItem;

        public static FriendsPopupView Create(RoomlistDialogView.FriendsPopup presenter) {
            FriendsPopupView view = Env.GetPrefab2<FriendsPopupView>("Room/FriendsPopup");
            view.backgroundFriend.onClick.AddListener(presenter.onInput);
            view.friendItem.SetActive(false);
            return view;
        }

        /// <summary>
        /// GetComponentsInChildren skips inactive objects by default, so a disabled template is not
        /// destroyed here; Destroy takes effect at the end of the frame.
        /// </summary>
        public void Clear() {
            var children = backgroundFriend.GetComponentsInChildren<TextMeshProUGUI>();
            foreach(var text in children) {
                Destroy(text.gameObject);
            }
        }

        /// <summary>
        /// The clone is activated explicitly because the template it is copied from is kept
        /// inactive.
        /// </summary>
        public void AddItem(string buddyName) {
            var go = Instantiate(friendItem, backgroundFriend.transform, false);
            go.SetActive(true);
            var text = go.GetComponent<TextMeshProUGUI>();
            text.text = buddyName;
            go.transform.SetParent(backgroundFriend.transform);
        }
    }
}
