using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.view
{
    /// <summary>
    /// Shows a single player in a buddy list in the mob / tablet
    /// Description: Used to display players (of universal/view type or buddy type) in their respective list views
    /// </summary>
    public class PlayerTableItemViewPhone : PlayerTableItemView
    {
        /// <summary>
        /// The status image which shows whether a player is online, busy, away, in practice, or invisible.
        /// </summary>
        [SerializeField] public MultiImage statusOnlineImage = null;
        /// <summary>
        /// Button that allows starting a chat with the player
        /// </summary>
        [SerializeField] public Button chatButton = null;

        /// <summary>
        /// Adds a new PlayerTableItemView to the list, including a delegate to start chat for that player.
        /// </summary>
        /// <param name="item">Our player</param>
        /// <param name="parent">The parent buddy list</param>
        public override void Init(object item, CachedScrollListView parent)
        {
            base.Init(item, parent);
            chatButton.onClick.AddListener(() =>
            {
                parent.GetPresenter<PlayerTable>().StartChat(player);
            });

            avatarButton.onClick.AddListener(() =>
            {
                parent.GetPresenter<PlayerTable>().ShowPlayerProfile(player);
            });
        }

        /// <summary>
        /// Updates the player list item with basic information about that player, includes the status (ignored, playing, practising, busy, invisible)
        /// and whether or not to show the chat button.
        /// </summary>
        /// <param name="item">Soon-to-be-visible player</param>
        public override void UpdateInfo(object item)
        {
            base.UpdateInfo(item);

            if (player != null)
            {
                string statusImage;
                // The ignored icon takes precedence over every status value.
                if (player.isIgnoring())
                    statusImage = "ignored";
                else
                    switch (player.getStatus())
                    {
                        // Status 4 and any value not listed fall back to the normal icon.
                        case 1:
                            statusImage = "icon_snoop_small";
                            break;
                        case 2:
                            statusImage = "playing";
                            break;
                        case 3:
                            statusImage = "practising";
                            break;
                        case 5:
                            statusImage = "status_away";
                            break;
                        case 6:
                            statusImage = "status_busy";
                            break;
                        case 7:
                            statusImage = "status_invisible";
                            break;
                        default:
                            statusImage = "status_normal";
                            break;
                    }


                statusOnlineImage.SetSpriteName(statusImage);

                // The sprite sizes differ, so the image is sized again after each change.
                statusOnlineImage.SetNativeSize();

                //Don't show the chat button for ourselves since its meaningless
                chatButton.gameObject.SetVisible(player != Env.GetMe());
            }
        }
    }
}
