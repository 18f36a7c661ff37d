using com.selmeren.util;
using com.selmeren.util.geom;

namespace com.selmeren.client.content.chat.textpane.view
{
    /// <summary>
    /// The view of a chat text pane: its paragraphs, top to bottom.
    /// </summary>
    public interface ITextPaneView : IView
    {
        bool IsHybrid();

        void Add(IParagraphView paragraph);

        void AddFirst(IParagraphView paragraph);

        void Remove(IParagraphView paragraph);

        void Clear();

        /// <summary>
        /// Height of the paragraphs shown.
        /// </summary>
        int GetHeight();

        /// <summary>
        /// Width a paragraph can take.
        /// </summary>
        int GetWidth();

        void SetSize(int width, int height);

        void ShowPlayerNamePopup(Point locationOnScreen);

        void Destroy();
    }
}
