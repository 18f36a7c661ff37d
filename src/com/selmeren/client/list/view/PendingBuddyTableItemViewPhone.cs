using com.selmeren.client.data;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.view
{
    /// <summary>
    /// Pending buddy table item view that shows an accept (or accepted) and decline button.
    /// </summary>
    public class PendingBuddyTableItemViewPhone : PlayerTableItemView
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
        /// The pending text which shows when we are in outgoing buddies and hides the green accept button.
        /// </summary>
        [SerializeField] public TMPro.TextMeshProUGUI pendingText = null;

        /// <summary>
        /// Adds a new PendingBuddyTableItemViewPhone to the PendingBuddyTableViewPhone
        /// </summary>
        /// <param name="item">Our player</param>
        /// <param name="parent">The parent buddy list</param>
        public override void Init(object item, CachedScrollListView parent)
        {
            base.Init(item, parent);
            // Labels are set once here because they do not change between players; the button
            // visibility is set per update.
            pendingText.text = Env.GetString(DefaultKeySet.LB_BUDDY_REQUESTS_PENDING);
            greenButtonText.text = Env.GetString(DefaultKeySet.LB_ACCEPT);
            redButton.onClick.AddListener(() =>
            {
                // The presenter is cast to PendingBuddyTable, so this row only works in a list
                // whose presenter is of that type.
                parent.GetPresenter<PendingBuddyTable>().RedButtonClick(player);
            });

            avatarButton.onClick.AddListener(() =>
            {
                parent.GetPresenter<PendingBuddyTable>().ShowPlayerProfile(player);
            });

            greenButton.onClick.AddListener(() =>
            {
                parent.GetPresenter<PendingBuddyTable>().AcceptInvite(player);
            });
        }

        /// <summary>
        /// Updates the buddy list item with basic information about that player, and whether or not to show the "Accept" button for him
        /// </summary>
        /// <param name="item">Our buddy</param>
        public override void UpdateInfo(object item)
        {
            base.UpdateInfo(item);

            if(player != null)
            {
                // Both branches set every control, so a reused row never keeps the state of its
                // previous player.
                if (PendingBuddyTable.IsOutgoingBuddy(player))
                {
                    redButtonText.text = Env.GetString(DefaultKeySet.LB_CANCEL);
                    greenButton.SetVisible(false);
                    pendingText.SetVisible(true);
                }
                else
                {
                    redButtonText.text = Env.GetString(DefaultKeySet.LB_DECLINE);
                    greenButton.SetVisible(true);
                    pendingText.SetVisible(false);
                }
            }
        }
    }
}
