/*
 * Shows a strip of avatar toggles for open private chats, plus the overlay for the selected chat.
 * The presenter adds toggles in order, and showPreview, setSelected and close address them by
 * their position in that list. After scrolling, previews and selection changes, UpdateArrows
 * checks whether unread chats lie past either edge and points the overlay arrow at the selected
 * avatar. Each visibility change raises OnVisiblePrivatePanel so owners such as the tablet chat
 * view can lay themselves out again.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.content.chat.textpane;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.util;

namespace com.selmeren.client.content.chat.view
{
    public sealed class PrivateMsgPanelView : MonoBehaviour, IView
    {
        [SerializeField] private PrivateOverlayView privateOverlay;
        [SerializeField] private RectTransform avatarsScrollContainer;
        [SerializeField] private ScrollRect avatarsScroll;
        [SerializeField] private RectTransform notifyLeft;
        [SerializeField] private RectTransform notifyRight;

        private PrivateMsgPanel presenter;

        private List<PrivateChatToggleView> toggles;

        /// <summary>
        /// This must run before the other methods because it creates the toggle list; with no
        /// toggles yet, the panel starts hidden.
        /// </summary>
        public void Init(PrivateMsgPanel presenter)
        {
            avatarsScroll.onValueChanged.AddListener(v => UpdateArrows());
            privateOverlay.Init(presenter);
            this.presenter = presenter;
            toggles = new List<PrivateChatToggleView>();
            SetVisible(toggles.Count > 0);
        }

        public void UpdateArrows()
        {
            bool hasUnreadLeft = false;
            bool hasUnreadRight = false;
            foreach (var toggle in toggles)
            {
                // x is the toggle's position within the scroll's frame. With a toggle 80 wide and
                // a scroll 400 wide, an unread toggle counts as past the left edge when x <= -40
                // and past the right edge when x >= 360.
                float x = avatarsScroll.transform.localPosition.x + avatarsScrollContainer.anchoredPosition.x + ((RectTransform) toggle.transform).anchoredPosition.x;
                if (toggle.UnreadMessages > 0)
                {
                    hasUnreadLeft |= x <= -((RectTransform) toggle.transform).rect.width / 2;
                    hasUnreadRight |= x >= ((RectTransform) avatarsScroll.transform).rect.width - ((RectTransform) toggle.transform).rect.width / 2;
                }
                if (toggle.Selected)
                {
                    privateOverlay.UpdateArrow(x);
                }
            }
            notifyLeft.SetVisible(hasUnreadLeft);
            notifyRight.SetVisible(hasUnreadRight);
        }

        public void setButton(int index, ChannelPrivate channel)
        {
            var toggle = PrivateChatToggleView.Create(channel, presenter);
            toggle.transform.SetParent(avatarsScrollContainer);
            toggles.Add(toggle);
            SetVisible(toggles.Count > 0);
        }

        public void showPreview(String s, int index, object[] data)
        {
            toggles[index].ShowNotify();
            UpdateArrows();
        }

        public void setSelected(int selected)
        {
            for (var i = 0; i < toggles.Count; i++)
            {
                // Assigning Selected sets Toggle.isOn, which raises onValueChanged when the value
                // changes, and selecting a toggle also clears its unread badge.
                toggles[i].Selected = i == selected;
            }
            privateOverlay.SetVisible(selected >= 0);
            UpdateArrows();
        }

        public void setTextPane(string name, TextPane text, bool buddy)
        {
            privateOverlay.setTextPane(name, text, buddy);
        }

        public void close(int index, int selected, bool leftShift)
        {
            var toggle = toggles[index];
            toggles.RemoveAt(index);
            Destroy(toggle.gameObject);
            // selected refers to positions after the removal: with three toggles, close(1, 1)
            // selects the toggle that was at index 2.
            setSelected(selected);
            SetVisible(toggles.Count > 0);
        }

        public void clear()
        {
            for (int i = 0; i < toggles.Count; i++)
            {
                var toggle = toggles[i];
                Destroy(toggle.gameObject);
                setSelected(-1);
            }
            toggles.Clear();
            SetVisible(false);
        }

        private void SetVisible(bool visible)
        {
            transform.SetVisible(visible);

            // The event is raised on every call, even when the visibility has not changed.
            var tmp = OnVisiblePrivatePanel;
            if (tmp != null) tmp(visible);
        }

        public event Action<bool> OnVisiblePrivatePanel;
    }
}
