/*
 * Shows a hyperlink segment as ordinary text that can be clicked: each read of Label takes the
 * base view's text label, adds a PointerClickDispatcher component to its game object and sends
 * clicks to the segment's OnHyperlinkClick.
 */
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.client.content.chat.view;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.selmeren.client.content.chat.textpane.view
{
    public class HyperlinkSegmentViewPhone : TextSegmentViewPhone
    {
        public HyperlinkSegmentViewPhone(TextSegment presenter) : base(presenter)
        {
        }

        public override object Label
        {
            get
            {
                Graphic label = (Graphic) base.Label;
                PointerClickDispatcher dispatcher = label.gameObject.AddComponent<PointerClickDispatcher>();
                dispatcher.OnClick += OnPointerClick;
                return label;
            }
        }
        /// <summary>
        /// The cast needs the presenter to be a HyperlinkSegment, though the constructor accepts
        /// any TextSegment.
        /// </summary>
        private void OnPointerClick(PointerEventData eventData)
        {
            ((HyperlinkSegment) presenter).OnHyperlinkClick();
        }
    }
}
