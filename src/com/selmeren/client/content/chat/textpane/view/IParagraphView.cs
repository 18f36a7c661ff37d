using System.Collections.Generic;
using com.selmeren.util;

namespace com.selmeren.client.content.chat.textpane.view
{
    /// <summary>
    /// The view of one chat paragraph: its segments laid out in lines.
    /// </summary>
    public interface IParagraphView : IView
    {
        void Init(LinkedList<Segment> segments, int y0, int width);

        int GetHeight();
    }
}
