/*
 * In-game chat view, created hidden from a prefab. A back button hides it, a chat button makes the
 * presenter send the text, and setTextPane swaps the text pane shown in the scroll area. When the
 * game chat history setting is on, reaching the scroll's upper bound is forwarded to the new
 * pane's OnHistory.
 */
using com.selmeren.client.data;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.chat.view
{
    public sealed class HybridChatView : RectTransformPanel
    {
        [SerializeField] private InputField inputField;
        [SerializeField] private ScrollRect scroll;
        [SerializeField] private Button back;
        [SerializeField] private Button chat;
        private HybridChat presenter;
        private ScrollOutOfBoundsNotifier notifier;

        public static HybridChatView Create(HybridChat presenter)
        {
            HybridChatView view = Env.GetPrefab2("chat_ingame", false).GetComponent<HybridChatView>();
            view.presenter = presenter;
            view.back.onClick.AddListener(() => view.SetVisible(false));
            view.SetVisible(false);
            view.chat.onClick.AddListener(presenter.sendText);

            // This may be null when the scroll lacks the component, so setTextPane checks it
            // before use.
            view.notifier = view.scroll.GetComponent<ScrollOutOfBoundsNotifier>();
            return view;
        }

        public void setTextPane(TextPane text)
        {
            if (scroll.content != null)
            {
                TextPaneViewPhone oldPane = null;
                if (scroll.content.childCount > 0)
                {
                    oldPane = scroll.content.GetComponentsInChildren<TextPaneViewPhone>(true)[0];
                    oldPane.SetVisible(false);
                    // Detaching takes the old pane out of the content at once, because Destroy
                    // removes the object only at the end of the frame.
                    oldPane.RectTransform.SetParent(null, false);
                    Destroy(oldPane.gameObject);
                }

                var paneRectTransform = text.GetView<TextPaneViewPhone>().RectTransform;

                scroll.content.GetComponent<RectTransform>()
                    .AddChildAndReset(paneRectTransform, AnchorVertical.Stretch, AnchorHorizontal.Stretch);
                // After the stretch, the anchors are pinned to the bottom edge with a bottom
                // pivot, so the pane spans the full width and grows upward from the bottom as its
                // height changes.
                paneRectTransform.anchorMin = new Vector2(0, 0);
                paneRectTransform.anchorMax = new Vector2(1, 0);
                paneRectTransform.pivot = new Vector2(0.5f, 0);

                if (Env.GetBoolean(DefaultKeySet.ENABLE_GAME_CHAT_HISTORY, false) && notifier != null)
                {
                    notifier.Reset();
                    notifier.OnReachedUpperBound += text.OnHistory;
                }
            }
        }

        public InputField getTextInput()
        {
            return inputField;
        }

        public void SetInputEnabled(bool enabled)
        {
            inputField.enabled = enabled;
            chat.enabled = enabled;
        }
    }
}
