/*
 * Builds the bingo content pane view and fixes the notification panel to the top edge. The panel
 * spans the full width, its pivot is at the top centre so it grows downwards, and notifications
 * stack with 5 units of spacing.
 */
using com.selmeren.bingotournament.client.content.screens.lobby;
using com.selmeren.client;
using com.selmeren.client.content;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.bingotournament.client.content
{
    sealed class BTContentPaneView : ContentPanePhonePortraitView
    {
        public static BTContentPaneView Create()
        {
            BTContentPaneView view = Create<BTContentPaneView>();

            // With zero sizeDelta and anchors from (0,1) to (1,1), the panel's width equals its
            // parent's width and it hangs from the top edge.
            view.notifyPanel.RectTransform.sizeDelta = Vector2.zero;

            view.notifyPanel.RectTransform.anchorMin = new Vector2(0f, 1f);
            view.notifyPanel.RectTransform.anchorMax = Vector2.one;
            view.notifyPanel.RectTransform.pivot = new Vector2(0.5f, 1f);

            VerticalLayoutGroup lay = view.notifyPanel.gameObject.GetComponent<VerticalLayoutGroup>();
            lay.spacing = 5;
            return view;
        }
    }
}
