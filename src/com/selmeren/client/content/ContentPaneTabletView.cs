/*
 * Tablet content view that adds the side panel and the settings popup as direct children of the
 * pane's root transform, alongside the layout built by ContentPaneView.Create.
 */
using com.selmeren.util;
using com.selmeren.client.gui.ugui;
using UnityEngine;

namespace com.selmeren.client.content
{
    sealed class ContentPaneTabletView : ContentPaneView
    {
        public static ContentPaneTabletView Create()
        {
            return Create<ContentPaneTabletView>();
        }

        public void AddSidePanel(RectTransformPanel view)
        {
            rectTransform.AddChild(view.RectTransform);
        }

        public void AddSettingsPopup(RectTransformPanel view)
        {
            rectTransform.AddChild(view.RectTransform);
        }
    }
}
