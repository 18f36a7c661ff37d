/*
 * Holds one run of chat text with its color, bold flag and owning TextPane, and creates a
 * TextSegmentViewPhone to render it; getLabel hands back whatever that view's Label gives, and
 * ToString returns the raw text.
 */
#region

using System;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;

#endregion

namespace com.selmeren.client.content.chat.textpane
{
    public class TextSegment : Segment
    {
        internal readonly Color color;
        internal readonly Boolean bold;
        internal readonly string text;
        public readonly TextPane textPane;

        public TextSegment(string text, Color color, Boolean bold, TextPane textPane)
        {
            this.text = text;
            this.color = color;
            this.bold = bold;
            this.textPane = textPane;
        }

        protected override ISegmentView CreateView()
        {
            return new TextSegmentViewPhone(this);
        }

        /// <summary>
        /// Reads Label on each call; ParagraphViewPhone calls this again to get a label for the
        /// part of a text that wraps.
        /// </summary>
        public override object getLabel()
        {
            return view.Label;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
