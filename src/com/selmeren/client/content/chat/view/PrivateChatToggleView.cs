/*
 * Avatar toggle for one private chat channel, built from a prefab. Toggling it makes the presenter
 * activate the channel and change the selection, and it records a tracking event when the change
 * came from input inside the toggle's rect. It also counts unread messages for a badge, and that
 * count is reset whenever the toggle is selected.
 */
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.chat.view
{
    internal sealed class PrivateChatToggleView : MonoBehaviour, IView
    {
        [SerializeField] private Toggle toggle;
        [SerializeField] private Text messageCounter;
        [SerializeField] private Transform notify;

        private PrivateMsgPanel presenter;

        public int UnreadMessages { get; private set; }

        public bool Selected
        {
            get { return toggle.isOn; }
            set
            {
                toggle.isOn = value;
                // Selecting a toggle counts as reading its channel, so the badge is cleared.
                if (value)
                {
                    HideNotify();
                }
            }
        }

        public static PrivateChatToggleView Create(ChannelPrivate channel, PrivateMsgPanel presenter)
        {
            PrivateChatToggleView view = Env.GetPrefab2("Chat/privateChatToggle", false).GetComponent<PrivateChatToggleView>();
            view.presenter = presenter;
            Env.GetClient().ApplyAvatar(view.toggle.GetComponentInChildren<AvatarImageSquare>(), channel.name);
            view.toggle.onValueChanged.AddListener(b => view.OnToggle(b, channel, UIUtils.IsInputInsideRect(view.toggle.transform as RectTransform)));
            return view;
        }

        private void OnToggle(bool b, ChannelPrivate channel, bool userAction)
        {
            presenter.SetChannelActive(channel, b);
            // Turning a channel off changes the selection only when it is the selected one;
            // unchecking any other toggle leaves the selection alone.
            if (b || presenter.channels.IndexOf(channel) == presenter.selected)
            {
                presenter.select(presenter.channels.IndexOf(channel), b);
            }

            if (userAction)
            {
                BasicPlayer player = Env.GetPlayer(channel.name) ?? Env.GetBuddy(channel.name);
                TrackerAWS.PrivateChatEvent(b ? Evt.MESSAGING_OPEN_THREAD : Evt.MESSAGING_CLOSE_THREAD, player);
            }
        }

        public void ShowNotify()
        {
            // The count only grows here, so three previews show 3; HideNotify is the only reset.
            UnreadMessages++;
            messageCounter.text = UnreadMessages.ToString();
            notify.SetVisible(true);
        }

        public void HideNotify()
        {
            UnreadMessages = 0;
            notify.SetVisible(false);
        }
    }
}
