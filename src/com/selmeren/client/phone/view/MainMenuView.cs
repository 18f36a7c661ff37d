/*
 * Builds the main menu from the "MainMenu/MainMenu" prefab. Its setters switch between a room-list
 * layout and an in-game layout, show a friend-request count and mirror the sound and haptic
 * states. Create wires every button to a presenter action and fills the localized labels, and the
 * presenter then picks a layout with setRoomListMenu or setInGameMenu. The two layouts use
 * complementary button sets. The room list shows return-to-room-list, help, sound and logout,
 * while in game shows resume, friends, sound and optionally leave room. In both layouts the caller
 * decides whether the haptic button is visible.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;

namespace com.selmeren.client.phone.view
{
    public class MainMenuView : InternalDialog3D
    {
        [SerializeField]
        public TextMeshProUGUI menuTitleLbl;

        [SerializeField]
        public Button returnToRoomlistBtn;

        [SerializeField]
        public TextMeshProUGUI returnToRoomlistLbl;

        [SerializeField]
        public Button returnToGameBtn;

        [SerializeField]
        public TextMeshProUGUI returnToGameLbl;

        [SerializeField]
        public Button friendsBtn;

        [SerializeField]
        public TextMeshProUGUI friendsLbl;

        [SerializeField]
        public GameObject requestsCountIcon;

        [SerializeField]
        public Text requestsCount;

        [SerializeField]
        public Button soundBtn;

        [SerializeField]
        public Toggle soundCheckBox;

        [SerializeField]
        public TextMeshProUGUI soundLbl;

        [SerializeField]
        public Button feedBackBtn;

        [SerializeField]
        public TextMeshProUGUI feedBackLbl;

        [SerializeField]
        public Button hapticBtn;

        [SerializeField]
        public Toggle hapticCheckBox;

        [SerializeField]
        public TextMeshProUGUI hapticLbl;

        [SerializeField]
        public Button logoutBtn;

        [SerializeField]
        public TextMeshProUGUI logoutLbl;

        [SerializeField]
        public Button leaveRoomBtn;

        [SerializeField]
        public TextMeshProUGUI leaveRoomLbl;

        public static MainMenuView Create(MainMenu presenter)
        {
            var view = Env.GetPrefab2("MainMenu/MainMenu", false).GetComponent<MainMenuView>();
            // The view is activated before wiring, so the menu is visible as soon as Create
            // returns.
            view.gameObject.SetActive(true);

            // Both return buttons only hide the menu; the chosen layout decides which one the user
            // sees.
            view.returnToRoomlistBtn.onClick.AddListener(presenter.Hide);
            view.returnToGameBtn.onClick.AddListener(presenter.Hide);
            view.feedBackBtn.onClick.AddListener(presenter.FeedbackAction);
            view.logoutBtn.onClick.AddListener(presenter.LogoutAction);
            view.leaveRoomBtn.onClick.AddListener(presenter.LeaveRoomAction);
            view.friendsBtn.onClick.AddListener(presenter.FriendsAction);
            // The sound and haptic buttons call the presenter, which owns these settings. The
            // checkboxes here only display state through setSound and setHaptic.
            view.soundBtn.onClick.AddListener(presenter.setSound);
            view.hapticBtn.onClick.AddListener(presenter.setHaptic);

            view.soundLbl.text = Env.GetString(DefaultKeySet.LB_SOUND);
            view.feedBackLbl.text = Env.GetString(DefaultKeySet.LB_HELP_CONTACT);
            view.logoutLbl.text = Env.GetString(DefaultKeySet.LB_LOGOUT);
            view.returnToGameLbl.text = Env.GetString(DefaultKeySet.LB_RESUME_GAME);
            view.returnToRoomlistLbl.text = Env.GetString(DefaultKeySet.LB_ROOM_LIST_RETURN);
            view.friendsLbl.text = Env.GetString(DefaultKeySet.LB_BUDDIES);
            view.hapticLbl.text = Env.GetString(DefaultKeySet.LB_HAPTIC);
            view.leaveRoomLbl.text = Env.GetString(DefaultKeySet.LB_LEAVE_ROOM);

            return view;
        }

        public void setRoomListMenu(bool hapticBtnEnable)
        {
            returnToRoomlistBtn.gameObject.SetActive(true);
            feedBackBtn.gameObject.SetActive(true);
            soundBtn.gameObject.SetActive(true);
            logoutBtn.gameObject.SetActive(true);
            hapticBtn.gameObject.SetActive(hapticBtnEnable);

            leaveRoomBtn.gameObject.SetActive(false);
            returnToGameBtn.gameObject.SetActive(false);
            friendsBtn.gameObject.SetActive(false);
        }

        public void setInGameMenu(bool leaveRoomButton, bool hapticBtnEnable)
        {
            returnToGameBtn.gameObject.SetActive(true);
            friendsBtn.gameObject.SetActive(true);
            soundBtn.gameObject.SetActive(true);
            // When leaveRoomButton is false the leave-room button is not touched, so it keeps its
            // previous visibility, e.g. hidden after setRoomListMenu.
            if (leaveRoomButton) leaveRoomBtn.gameObject.SetActive(true);
            hapticBtn.gameObject.SetActive(hapticBtnEnable);

            returnToRoomlistBtn.gameObject.SetActive(false);
            feedBackBtn.gameObject.SetActive(false);
            logoutBtn.gameObject.SetActive(false);
        }

        public void setReceiveFriendRequests(int count)
        {
            // Zero hides the badge and clears its text. Any other count, negative included, shows
            // it, e.g. 3 shows "3".
            if (count == 0)
            {
                requestsCountIcon.SetActive(false);
                requestsCount.text = string.Empty;
            }
            else
            {
                requestsCountIcon.SetActive(true);
                requestsCount.text = count.ToString();
            }
        }

        public void setSound(bool enable)
        {
            // Only sets the checkbox; this class adds no listener to it.
            soundCheckBox.isOn = enable;
        }

        public bool getSoundStatus()
        {
            return soundCheckBox.isOn;
        }

        public void setTitle(string text)
        {
            // Null or empty leaves the current title in place.
            if (!string.IsNullOrEmpty(text))
            {
                menuTitleLbl.text = text;
            }
        }

        public void setHaptic(bool enable)
        {
            hapticCheckBox.isOn = enable;
        }

        public bool getHapticStatus()
        {
            // Reads the checkbox, so it reports the last value set through setHaptic or changed on
            // the toggle itself.
            return hapticCheckBox.isOn;
        }
    }
}
