/*
 * Shows a selectable list of friend panels for one of three modes (asking, inviting or sending
 * gifts) and passes the checked friends to the presenter when the send button is pressed.
 * SetPresenter must run before use, because it wires the send button, the check-all toggle and the
 * scroll loader's paging request to that presenter. Friends are added as pages load and removed
 * one by one or all at once. Each change ends in update(), which rewrites the progress counter
 * from the presenter's friend total and resyncs the check-all toggle with the panels' selection
 * state.
 */
using System.Collections.Generic;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.content.facebook.data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.facebook.view
{
    public class FBSendGiftViewPhone :RectTransformPanel, IFBSendGiftView
    {


        [SerializeField]
        private RectTransform container;

        [SerializeField]
        private TextMeshProUGUI counterLabel;

        [SerializeField]
        private Toggle checkAll;

        [SerializeField]
        private Button send;

        [SerializeField]
        private TextMeshProUGUI sendButtonText;

        [SerializeField]
        private Text message;

        [SerializeField]
        private ScrollLoader scrollLoader;

        [SerializeField]
        private TextMeshProUGUI title;

        protected FBSendGift presenter;
        
        /// <summary>
        /// Each panel holds its friend and a selected flag, and this view reads both when sending
        /// and when syncing the toggle.
        /// </summary>
        protected List<FBFriendPanelPhone> friendPanels = new List<FBFriendPanelPhone>();

        public void SetPresenter(FBSendGift presenter)
        {
            this.presenter = presenter;

            // Each click builds a fresh list of the checked friends, in panel order, and hands it
            // to the presenter; if nothing is checked, an empty list is sent.
            send.onClick.AddListener(() =>
            {
                Debug.Log("clickEvt");
                Env.GetClient().needToCloseSocket = false;
                List<FBFriend> selections = new List<FBFriend>();
                foreach (FBFriendPanelPhone friendPanel in friendPanels)
                {
                    if (friendPanel.selected)
                    {
                        selections.Add(friendPanel.friend);
                    }
                }
                Debug.Log("selections : " + selections.Count);
                presenter.send(selections);
            });

            checkAll.onValueChanged.AddListener(checkAllListener);
            // Reaching the end of the scroll area asks the presenter for the next page, and
            // StopScrollLoader ends that loading state.
            scrollLoader.OnStartLoading += presenter.LoadNextPage;
        }

        public void StopScrollLoader()
        {
            scrollLoader.StopLoading();
        }

        public void ResetScrollPos()
        {
            container.anchoredPosition = Vector2.zero;
        }

        public void SetTitle(string text)
        {
            title.text = text;
        }

        private void checkAllListener(bool value)
        {
            foreach (FBFriendPanelPhone friendPanel in friendPanels)
            {
                // Every panel takes the toggle's current state, so checking the box selects all
                // loaded friends and clearing it clears them all.
                friendPanel.selected = checkAll.isOn;
            }
        }

        public void Show(string modeName)
        {
            // Any mode name other than these three leaves the message and button text as they were
            // before, and the view is still shown.
            switch (modeName)
            {
                case "ASK_FRIENDS":
                    message.text = Env.GetString(DefaultKeySet.LB_FB_ASK_FRIENDS_DIALOG_MESSAGE);
                    sendButtonText.text = Env.GetString(DefaultKeySet.LB_FB_ASK_FRIENDS_DIALOG_BUTTON_SEND);
                    break;
                case "INVITE_FRIENDS":
                    message.text = Env.GetString(DefaultKeySet.LB_FB_INVITE_FRIENDS_DIALOG_MESSAGE);
                    sendButtonText.text = Env.GetString(DefaultKeySet.LB_FB_INVITE_FRIENDS_DIALOG_BUTTON_SEND);
                    break;
                case "SEND_GIFTS":
                    message.text = string.Empty;
                    sendButtonText.text = Env.GetString(DefaultKeySet.LB_FB_SEND_GIFT_DIALOG_BUTTON_SEND);
                    break;
            }

            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void addFriends(List<FBFriend> friends)
        {
            foreach (FBFriend friend in friends)
            {
                addFriend(friend, false);
            }
            update();
        }

        /// <summary>
        /// A friend already present by reference is skipped with no update, so reloading a page
        /// makes no duplicate panels.
        /// </summary>
        public void addFriend(FBFriend friend, bool updateLayer = true)
        {
            foreach (FBFriendPanelPhone friendPanel in friendPanels)
            {
                if (friendPanel.friend == friend)
                {
                    return;
                }
            }
            FBFriendPanelPhone panel = FBFriendPanelPhone.Create(friend, this);
            friendPanels.Add(panel);
            panel.RectTransform.SetParent(container, false);
            if (updateLayer)
            {
                update();
            }
        }

        public void removeFriend(FBFriend friend)
        {
            foreach (FBFriendPanelPhone friendPanel in friendPanels)
            {
                // The return right after Remove stops the foreach before it advances over the
                // changed list, which would otherwise throw.
                if (friendPanel.friend == friend)
                {
                    Destroy(friendPanel.gameObject);
                    friendPanels.Remove(friendPanel);
                    update();
                    return;
                }
            }
        }

        public void Clear()
        {
            for (int i = 0; i < friendPanels.Count; i++)
            {
                if (friendPanels[i] != null && friendPanels[i].gameObject != null)
                {
                    Destroy(friendPanels[i].gameObject);
                }
            }
            friendPanels.Clear();
            update();
        }

        /// <summary>
        /// Sets the toggle to on only when every panel is selected, and also when there are no
        /// panels. The listener is removed while isOn is set so that the change does not push the
        /// value back onto every panel.
        /// </summary>
        public void updateSelectAllButton()
        {
            foreach (FBFriendPanelPhone friendPanel in friendPanels)
            {
                if (!friendPanel.selected)
                {
                    checkAll.onValueChanged.RemoveListener(checkAllListener);
                    checkAll.isOn = false;
                    checkAll.onValueChanged.AddListener(checkAllListener);
                    return;
                }
            }

            checkAll.onValueChanged.RemoveListener(checkAllListener);
            checkAll.isOn = true;
            checkAll.onValueChanged.AddListener(checkAllListener);
        }

        public void Lock()
        {
            WaitingDialog.ShowOnTop();
            counterLabel.gameObject.SetActive(false);
        }

        public void Unlock()
        {
            WaitingDialog.Hide();
            counterLabel.gameObject.SetActive(true);
        }

        public bool isSelectedAll()
        {
            return checkAll.isOn;
        }

        /// <summary>
        /// The counter is refreshed first, then the toggle is brought in line with the current
        /// selection.
        /// </summary>
        void update()
        {
            updateProgress();
            updateSelectAllButton();
        }

        void updateProgress()
        {
            // Example: with 20 friends in total and 15 panels shown, "<num>" becomes 5 and
            // "<total>" becomes 20.
            int done = friendPanels.Count;
            counterLabel.text = ((string)Env.GetString(DefaultKeySet.LB_FB_SEND_GIFT_DIALOG_PROGRESS))
                .Replace("<num>", (presenter.getTotalFriends() - done).ToString()).Replace("<total>", presenter.getTotalFriends().ToString());
        }
    }
}
