using com.selmeren.client.gui.ugui;
using com.selmeren.util;

namespace games.renranex.client.hybrid
{
    /// <summary>
    /// The royal dice win animation; it plays while the view is shown.
    /// </summary>
    public class RoyalDiceWinView : RectTransformPanel
    {
        public void Show()
        {
            transform.SetVisible(true);
        }

        public void Hide()
        {
            transform.SetVisible(false);
        }
    }
}
