using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.hybrid
{
    /// <summary>
    /// Bubble next to a card cell that asks to confirm the score; its frame points to the side
    /// the cell is on.
    /// </summary>
    public class ScoreConfirm : RectTransformPanel
    {
        [SerializeField]
        private Button confirmButton;

        [SerializeField]
        private Button closeButton;

        [SerializeField]
        private GameObject leftFrame;

        [SerializeField]
        private GameObject rightFrame;

        private ScoreConfirmDialog dialog;

        public void Initialize(ScoreConfirmDialog dialog)
        {
            this.dialog = dialog;
            confirmButton.onClick.AddListener(OnConfirm);
            closeButton.onClick.AddListener(OnClose);
            transform.SetVisible(false);
        }

        public void Show()
        {
            transform.SetVisible(true);
        }

        public void Hide()
        {
            transform.SetVisible(false);
        }

        /// <summary>
        /// Detaches the buttons from the dialog and hides the bubble.
        /// </summary>
        public void Reset()
        {
            confirmButton.onClick.RemoveListener(OnConfirm);
            closeButton.onClick.RemoveListener(OnClose);
            dialog = null;
            Hide();
        }

        /// <summary>
        /// left is true when the cell is on the left half of the screen, so the bubble stands to
        /// its right.
        /// </summary>
        public void setFrameSide(bool left)
        {
            leftFrame.SetActive(left);
            rightFrame.SetActive(!left);
        }

        /// <summary>
        /// The dialog's confirm action hides the bubble itself.
        /// </summary>
        private void OnConfirm()
        {
            if (dialog != null)
            {
                dialog.Confirm();
            }
        }

        private void OnClose()
        {
            if (dialog != null)
            {
                dialog.Hide();
            }
        }
    }
}
