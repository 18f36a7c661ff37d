/*
 * Builds the root content pane as a UI Image with four child containers: a card-layout game
 * container for screens, a chat panel, a gift popup holder and a notification column on the right
 * edge. Create must be used instead of the constructor, because it builds and wires up every
 * container. The other methods then add, show, remove or toggle content in those containers.
 * Screens are keyed by ScreenType names.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content
{
    public abstract class ContentPaneView : Image, IView
    {
        protected CardLayoutPanel gameContainer;
        protected RectTransformPanel chatPanel;
        protected RectTransformPanel collectGiftPanel;
        protected RectTransformPanel notifyPanel;

        protected ContentPaneView(){}

        public static T Create<T>() where T : ContentPaneView
        {
            // Sets the main camera's clear colour to the content pane default.
            Camera.main.backgroundColor = DefaultValues.CONTENT_PANE_BACKGROUND;
            var c = GameObjectUtils.CreateWithComponent<T>();
            var nonDrawingGraphic = GameObjectUtils.CreateWithComponent<NonDrawingGraphic>();
            c.rectTransform.AddChildAndReset(nonDrawingGraphic.rectTransform, AnchorVertical.Stretch, AnchorHorizontal.Stretch);

            // Children are added in this order, so the game container comes first in sibling order
            // and the notification panel comes last.
            c.gameContainer = GameObjectUtils.CreateWithComponent<CardLayoutPanel>();
            c.rectTransform.AddChildAndReset(c.gameContainer.RectTransform);

            c.chatPanel = GameObjectUtils.CreateWithComponent<RectTransformPanel>("ChatPanel");
            c.rectTransform.AddChildAndReset(c.chatPanel.RectTransform);

            c.collectGiftPanel = GameObjectUtils.CreateWithComponent<RectTransformPanel>("CollectGiftPanel");
            c.rectTransform.AddChildAndReset(c.collectGiftPanel.RectTransform);

            c.notifyPanel = GameObjectUtils.CreateWithComponent<RectTransformPanel>("NotifyPanel");
            // With vertical fit set to preferred size, the column's height follows its
            // notifications. The notifications are stacked 10 units apart and aligned
            // middle-right.
            c.notifyPanel.gameObject.AddComponent<ContentSizeFitter>();
            c.notifyPanel.gameObject.GetComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            var layout = c.notifyPanel.gameObject.AddComponent<VerticalLayoutGroup>();
            layout.spacing = 10;
            layout.childAlignment = TextAnchor.MiddleRight;
            layout.childForceExpandHeight = false;
            layout.childForceExpandWidth = false;
            // The pivot sits on the right edge at half height, so changes in size keep the column
            // against the right side.
            c.notifyPanel.RectTransform.pivot = new Vector2(1, 0.5f);
            c.notifyPanel.gameObject.AddComponent<GraphicRaycaster>();
            var instance = c.notifyPanel.GetComponent<Canvas>();
            // Picks the NOTIFY_DESKTOP order for the desktop layout. Otherwise it picks
            // NOTIFY_PORTRAIT or NOTIFY_TABLET, depending on the client's orientation.
            instance.sortingOrder = Env.LayoutType == LayoutType.Desktop ? (int) SortingOrder.NOTIFY_DESKTOP : (Env.GetClient().IsPortrait ? (int) SortingOrder.NOTIFY_PORTRAIT : (int) SortingOrder.NOTIFY_TABLET);
            instance.gameObject.AddComponent<OverrideSortingBugFixer>();
            c.rectTransform.AddChildAndReset(c.notifyPanel.RectTransform, AnchorVertical.Stretch, AnchorHorizontal.Right);
            // Gives the column a fixed width of 350 units, anchored to the right edge.
            c.notifyPanel.RectTransform.sizeDelta = new Vector2(350, 0);
            return c;
        }

        /// <summary>
        /// Keys are the enum's ToString names, so add, show, get and remove must all be given the
        /// same ScreenType.
        /// </summary>
        public void AddScreen(RectTransform view, ContentPane.ScreenType type)
        {
            gameContainer.AddPanel(view, type.ToString());
        }

        public void ShowScreen(ContentPane.ScreenType type)
        {
            gameContainer.ShowPanel(type.ToString());
        }

        public RectTransform GetScreen(ContentPane.ScreenType type)
        {
            return gameContainer.GetPanel(type.ToString());
        }

        /// <summary>
        /// Takes the screen out and destroys it.
        /// </summary>
        public void RemoveScreen(ContentPane.ScreenType type)
        {
            RectTransform screen = gameContainer.RemovePanel(type.ToString());
            // When RemovePanel returns null, for example because no screen was registered for that
            // type, nothing is destroyed.
            if (screen != null)
            {
                Destroy(screen.gameObject);
            }
        }

        public virtual void SetChat(RectTransformPanel chat)
        {
            chat.RectTransform.pivot = Pivot2.Right;
            chatPanel.RectTransform.AddChildAndReset(chat.RectTransform, AnchorVertical.Stretch, AnchorHorizontal.Right);
            // An anchorMin.x of 0.6 makes the chat start at 60% of the panel's width and run to
            // its right anchor, so it covers the right 40%.
            chat.RectTransform.anchorMin = new Vector2(0.6f, 0);
            // The chat starts hidden until SetChatVisible(true) is called.
            SetChatVisible(false);
        }

        public void SetChatVisible(bool visible)
        {
            chatPanel.gameObject.SetActive(visible);
            if (visible)
                chatPanel.GetComponentInChildren<Canvas>().overrideSorting = true;
        }

        public void SetCollectGiftPopup(RectTransform view)
        {
            view.SetParent(collectGiftPanel.RectTransform, false);
            // Passing false to SetParent keeps the popup's local layout. A zero anchored position
            // then places it at its anchors inside the gift panel.
            view.anchoredPosition = Vector2.zero;
        }

        public void AddNotify(GameObject notify)
        {
            notifyPanel.RectTransform.AddChildAndReset(notify.GetComponent<RectTransform>(), AnchorVertical.Middle, AnchorHorizontal.Center);
        }

        public void RemoveNotify(GameObject notify)
        {
        }

        public void SetBackground(Sprite background)
        {
            // A non-null sprite is drawn untinted, with a white colour. A null sprite disables
            // this Image so it draws nothing.
            if (background != null)
            {
                sprite = background;
                color = Color.white;
            }
            else
            {
                enabled = false;
            }
        }
    }
}
