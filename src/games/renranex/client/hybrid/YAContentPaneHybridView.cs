/*
 * Portrait content pane view whose notify panel hangs from the top edge across the full width, and
 * whose chat is placed only through ForceSetChat.
 */
using com.selmeren.client;
using com.selmeren.client.content;
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.hybrid
{
    public class YAContentPaneHybridView : ContentPanePhonePortraitView
    {
        public YAContentPaneHybridView()
        {
        }

        public static ContentPanePhonePortraitView Create()
        {
            YAContentPaneHybridView view = ContentPaneView.Create<YAContentPaneHybridView>();

            // Zero size delta with anchors from (0,1) to (1,1) stretches the panel across the top
            // edge; the top-centre pivot makes it grow downward.
            view.notifyPanel.RectTransform.sizeDelta = Vector2.zero;
            view.notifyPanel.RectTransform.anchorMin = new Vector2(0f, 1f);
            view.notifyPanel.RectTransform.anchorMax = Vector2.one;
            view.notifyPanel.RectTransform.pivot = new Vector2(0.5f, 1f);
            VerticalLayoutGroup vertical = view.notifyPanel.gameObject.GetComponent<VerticalLayoutGroup>();
            vertical.spacing = 5f;

            return view;
        }

        /// <summary>
        /// Left empty so base-class calls cannot move the chat.
        /// </summary>
        public override void SetChat(RectTransformPanel chat)
        {

        }

        public void ForceSetChat(RectTransformPanel chat)
        {
            base.SetChat(chat);
        }
    }
}
