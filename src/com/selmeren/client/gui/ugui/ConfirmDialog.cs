using System;

namespace com.selmeren.client.gui.ugui
{
    /// <summary>
    /// Asks the player to confirm: an overlay with the question and a yes and a no button, each
    /// with its own action.
    /// </summary>
    public class ConfirmDialog
    {
        private OverlayPanel panel;

        public static ConfirmDialog Create()
        {
            return new ConfirmDialog();
        }

        /// <summary>
        /// A null action only closes the dialog. A question still open is replaced.
        /// </summary>
        public void Show(Action onYes, Action onNo, string text, string yes, string no, bool onTop)
        {
            if (panel != null && panel.isShown())
            {
                panel.hidePanel();
            }
            panel = new OverlayPanel(string.Empty, text, new[] { yes, no }, null, 260,
                new[] { OverlayPanel.BUTTON_GREEN, OverlayPanel.BUTTON_RED }, new[] { onYes, onNo });
            panel.showPanel(onTop);
        }
    }
}
