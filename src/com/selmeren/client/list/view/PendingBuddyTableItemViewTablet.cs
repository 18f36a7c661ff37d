using com.selmeren.client.data;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.view
{
    /// <summary>
    /// Pending buddy table item view that shows an accept (or accepted) and decline button.
    /// </summary>
    public class PendingBuddyTableItemViewTablet : PlayerTableItemView
    {
        /// <summary>
        /// The green button for accepting the invite.
        /// </summary>
        [SerializeField] public Button greenButton = null;
        /// <summary>
        /// Text that shows on green button
        /// </summary>
        [SerializeField] public TMPro.TextMeshProUGUI greenButtonText = null;
        /// <summary>
        /// The red button for declining the invite.
        /// </summary>
        [SerializeField] public Button redButton = null;
        /// <summary>
        /// Text that shows on red button
        /// </summary>
        [SerializeField] public TMPro.TextMeshProUGUI redButtonText = null;
        /// <summary>
        /// The pending text which shows whether the request was sent or received.
        /// </summary>
        [SerializeField] public TMPro.TextMeshProUGUI pendingText = null;

        /// <summary>
        /// Sets up a new pending buddy row in the parent list
        /// </summary>
        /// <param name="item">Our player</param>
        /// <param name="parent">The parent buddy list</param>
        public override void Init(object item, CachedScrollListView parent)
        {
            base.Init(item, parent);
            // Buttons here call UniversalBuddyTable, while the outgoing check uses
            // PendingBuddyTable's static method.
            greenButtonText.text = Env.GetString(DefaultKeySet.LB_ACCEPT);
            redButton.onClick.AddListener(() =>
            {
                parent.GetPresenter<UniversalBuddyTable>().RedButtonClick(player);
            });

            greenButton.onClick.AddListener(() =>
            {
                parent.GetPresenter<UniversalBuddyTable>().AcceptInvite(player);
            });
        }

        /// <summary>
        /// Updates the buddy list item with basic information about that player, and whether or not to show the "Accept" button for him
        /// </summary>
        /// <param name="item">Our buddy</param>
        public override void UpdateInfo(object item)
        {
            base.UpdateInfo(item);

            if (player != null)
            {
                // Both branches set the text and visibility, so a reused row is fully overwritten.
                if (PendingBuddyTable.IsOutgoingBuddy(player))
                {
                    redButtonText.text = Env.GetString(DefaultKeySet.LB_CANCEL);
                    greenButton.SetVisible(false);
                    pendingText.text = Env.GetString(DefaultKeySet.LB_BUDDY_REQUESTS_SENT);
                }
                else
                {
                    redButtonText.text = Env.GetString(DefaultKeySet.LB_DECLINE);
                    greenButton.SetVisible(true);
                    pendingText.text = Env.GetString(DefaultKeySet.LB_BUDDY_REQUESTS_RECEIVED);
                }
            }
        }
    }
}
