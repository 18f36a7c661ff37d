using com.selmeren.util;

namespace com.selmeren.client.content.chat.textpane.view
{
    /// <summary>
    /// The view of one segment of a chat paragraph.
    /// </summary>
    public interface ISegmentView : IView
    {
        /// <summary>
        /// A new label for the segment: a Graphic, or an animated smile view.
        /// </summary>
        object Label { get; }
    }
}
