/*
 * Overlay for one private chat, showing the partner's name and icon, the chat text, an action menu
 * and an arrow pointing at the partner's avatar. setTextPane switches the partner and the text,
 * and the menu actions look that partner up by name among players, then buddies. Profile,
 * add-friend and block act through the content pane's user tooltip; add, block and delete also
 * send a tracking event.
 */
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;

namespace com.selmeren.client.content.chat.view
{
    public class PrivateOverlayView : MonoBehaviour, IView
    {
        [SerializeField] private ScrollRect chatScroll;
        [SerializeField] private RectTransform arrow;
        [SerializeField] private Text labelPlayerName;
        [SerializeField] private SpecIconImage playerIcon;
        [SerializeField] private Toggle toggleMenu;
        [SerializeField] private RectTransform menu;
        [SerializeField] private Button profile;
        [SerializeField] private Button add;
        [SerializeField] private Button block;
        [SerializeField] private Button delete;
        [SerializeField] private int arrowMargin;
        [SerializeField] private Graphic profileLabel;
        [SerializeField] private Graphic addFriendLabel;
        [SerializeField] private Graphic blockLabel;

        private PrivateMsgPanel privateMsgPanel;
        /// <summary>
        /// setTextPane sets this and every lookup reads it; it is protected so the portrait variant
        /// can use it.
        /// </summary>
        protected string playerName;

        public void Init(PrivateMsgPanel privateMsgPanel)
        {
            this.privateMsgPanel = privateMsgPanel;
            toggleMenu.onValueChanged.AddListener(onToggle);
            profile.onClick.AddListener(onProfilePressed);
            add.onClick.AddListener(onAddPressed);
            block.onClick.AddListener(onBlockPressed);
            delete.onClick.AddListener(onDeletePressed);
            profileLabel.SetText(Env.GetString(DefaultKeySet.LB_PROFILE));
            addFriendLabel.SetText(Env.GetString(DefaultKeySet.LB_ADD_BUDDY));
            blockLabel.SetText(Env.GetString(DefaultKeySet.LB_BLOCK));
        }

        /// <summary>
        /// Menu visibility follows toggleMenu.isOn. Profile, add and block show only when the
        /// partner is found, while delete stays visible for any chat.
        /// </summary>
        protected virtual void onToggle(bool b)
        {
            menu.SetVisible(toggleMenu.isOn);

            bool visible = (Env.GetPlayer(playerName) ?? Env.GetBuddy(playerName)) != null;
            profile.SetVisible(visible);
            add.SetVisible(visible);
            block.SetVisible(visible);
        }

        private void onProfilePressed()
        {
            Env.GetClient().contentPane.showUserTooltip(0, 0, Env.GetPlayer(playerName) ?? Env.GetBuddy(playerName));
        }

        private void onAddPressed()
        {
            var player = Env.GetPlayer(playerName) ?? Env.GetBuddy(playerName);
            Env.GetClient().contentPane.GetUserTooltip(player).ToggleBuddy();
            TrackerAWS.PrivateChatEvent(Evt.TOGGLE_FRIEND, player);
        }

        private void onBlockPressed()
        {
            var player = Env.GetPlayer(playerName) ?? Env.GetBuddy(playerName);
            Env.GetClient().contentPane.GetUserTooltip(player).ToggleIgnore();
            TrackerAWS.PrivateChatEvent(Evt.TOGGLE_IGNORE, player);
        }

        private void onDeletePressed()
        {
            // The selected chat is closed before the lookup; playerName still holds the closed
            // partner for the tracking event.
            privateMsgPanel.close(privateMsgPanel.selected);
            var player = Env.GetPlayer(playerName) ?? Env.GetBuddy(playerName);
            TrackerAWS.PrivateChatEvent(Evt.DELETE_CHAT, player);
        }

        public void UpdateArrow(float x)
        {
            // Centers the arrow on x, clamped to stay arrowMargin inside the overlay. With arrow
            // width 30, margin 10 and overlay width 300, x = 20 gives 5, which is raised to 10,
            // and no result can exceed 260; the int cast drops fractions.
            arrow.SetX((int)Mathf.Clamp(x - arrow.rect.width / 2, arrowMargin, ((RectTransform) transform).rect.width - arrow.rect.width - arrowMargin));
        }

        public void SetVisible(bool b)
        {
            // Resetting the menu toggle raises onValueChanged if it was on, so onToggle closes the
            // menu whenever the overlay is shown or hidden.
            toggleMenu.isOn = false;
            transform.SetVisible(b);
        }

        public void setTextPane(string name, com.selmeren.client.content.chat.textpane.TextPane text, bool buddy)
        {
            playerName = name;
            labelPlayerName.text = playerName;
            if (playerIcon != null)
            {
                Env.GetClient().ApplySpecIcon(playerName, playerIcon);
            }

            // Panes stay parented under the scroll. Switching chats only sets the old panes'
            // CanvasGroup alpha to 0, and a null text leaves all of them invisible.
            var panes = chatScroll.GetComponentsInChildren<TextPaneViewPhone>(true);
            foreach (var pane in panes)
            {
                pane.GetComponent<CanvasGroup>().alpha = 0;
            }
            if (text != null)
            {
                text.GetView<TextPaneViewPhone>().gameObject.GetComponent<CanvasGroup>().alpha = 1;
                // The new pane becomes the scroll content, is reattached at the top with stretched
                // width, and the auto-scroll is reinitialized for it.
                chatScroll.content = text.GetView<TextPaneViewPhone>().RectTransform;
                chatScroll.GetComponent<RectTransform>().AddChildAndReset(chatScroll.content, AnchorVertical.Top, AnchorHorizontal.Stretch);
                chatScroll.GetComponent<AutoScrollDown>().ReInit();
            }
        }
    }
}
