using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using selmeren.client.list.view;
using UnityEngine;

namespace com.selmeren.client.list.view
{
    /// <summary>
    /// Shows a single player in a buddy list
    /// Description: Used to display players (of universal/view type or buddy type) in their respective list views
    /// </summary>
    public class PlayerTableItemView : CachedScrollListItemView
    {
        /// <summary>
        /// Avatar to show for player
        /// </summary>
        /// <value>The avatar.</value>
        [SerializeField] private AvatarImageSquare avatar = null;

        /// <summary>
        /// Button under the avatar that shows the player profile when clicked
        /// </summary>
        [SerializeField] public UnityEngine.UI.Button avatarButton = null;

        /// <summary>
        /// Level value for the player
        /// </summary>
        /// <value>The level value.</value>
        [SerializeField] private TMPro.TextMeshProUGUI levelValue = null;

        /// <summary>
        /// Spec icon for a given player
        /// </summary>
        /// <value>The spec icon.</value>
        [SerializeField] private SpecIconImage specIcon = null;

        /// <summary>
        /// Number of coins the player has
        /// </summary>
        /// <value>The player coins.</value>
        [SerializeField] protected TMPro.TextMeshProUGUI playerCoins = null;

        /// <summary>
        /// Name of the player
        /// </summary>
        /// <value>The name of the player.</value>
        [SerializeField] private TMPro.TextMeshProUGUI playerName = null;

        /// <summary>
        /// Timer that delays loading the avatar.  Used to keep memory footprint of the avatars in the List UI to a minimum.
        /// </summary>
        /// <value>The avatar timer.</value>
        [SerializeField] private UTimer avatarTimer = null;

        /// <summary>
        /// Represents the actual player (BasicPlayer contains relevant information about them)
        /// </summary>
        protected BasicPlayer player;

        /// <summary>
        /// Unity awake method that sets up the timer for loading the avatar.
        /// </summary>
        private void Awake()
        {
            // Rows without a timer never load their avatar late, and UpdateInfo and Reset still
            // call the timer.
            if (avatarTimer != null)
            {
                avatarTimer.ActionPerformedWeak += LoadAvatar;
                // Delay is in seconds: an avatar loads only if the row shows the same player for
                // one second.
                avatarTimer.SetDelay(1f);
            }
        }

        /// <summary>
        /// Called by the timer when it is time to load the avatar into the UI.  We use the avatar timer to ensure the avatar isn't loaded
        /// until someone has been waiting on the list for one second (on this particular player).  Otherwise we would jank the UI as the
        /// avatar would be loaded and unloaded constantly while you scroll through the list quickly.
        /// </summary>
        private void LoadAvatar()
        {
            // A null player clears the image so a reused row never shows the avatar of a previous
            // player.
            if (player != null)
            {
                player.ApplyAvatar(avatar);
            }
            else
            {
                avatar.ResetAvatar();
            }
            avatarTimer.StopTimer();
        }

        /// <summary>
        /// Updates this row in the scrollable list
        /// </summary>
        /// <param name="item">Player to update.</param>
        public override void UpdateInfo(object item)
        {
            base.UpdateInfo(item);

            // A cast that fails throws for items that are not BasicPlayer, such as separators; a
            // null item leaves every label as it was.
            player = (BasicPlayer)item;

            if (player != null)
            {
                //If the avatarmanager cache is virgin (i.e. no call has been made to load an avatar yet), or the current player's avatar is already cached, we load the
                //avatar right away.  Otherwise we restart the timer.
                if (Env.GetClient().AvatarManagerSquare.IsVirgin() ||
                    Env.GetClient().AvatarManagerSquare.IsCached(player.getName()))
                {
                    avatarTimer.StopTimer();
                    LoadAvatar();
                }
                else
                {
                   // The timer is restarted on every update, so fast scrolling keeps moving the
                   // load back.
                   avatarTimer.Restart();
                }

                //If we have a visible level value, set it as the player's level
                if (levelValue != null)
                {
                    levelValue.text = player.getLevel().ToString();
                }

                //If we have a visible specialist icon, apply it for this player.
                if (specIcon != null)
                {
                    player.ApplyIcon(specIcon);
                }

                //If we have a visible player coins, set it for this player
                if (playerCoins != null)
                {
                    playerCoins.text = UIUtils.moneyToString(player.getBalance(), false);
                }

                playerName.text = player.Name;
            }

        }
        /// <summary>
        /// Resets the avatar so the next player can use it.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // The avatar is cleared and the timer stopped so a row in the cache never loads the
            // avatar of a player it no longer shows.
            avatar.ResetAvatar();
            avatarTimer.StopTimer();
        }
    }
}
