/*
 * Shows one player's cup: a shop cup design on its top and bottom images, a per-player inside
 * colour, and an avatar with a coloured frame. Create loads the "cups/cup" prefab and returns its
 * view component, and updateCup maps the player's cup id to a sprite index for the top and bottom
 * images.
 */
#region

using com.selmeren.client;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.gui.ugui.containers;
using UnityEngine;

#endregion

namespace games.renranex.client.parts
{
    public class YACupPartView : RectTransformPanel
    {
        [SerializeField]
        private MultiImage insideColor;

        [SerializeField]
        private DynamicMultiImageBytesARGB32 top;

        [SerializeField]
        private DynamicMultiImageBytesARGB32 bottom;

        [SerializeField]
        private AvatarImageSquare avatarImage;

        [SerializeField]
        private MultiImage avatarFrame;

        [SerializeField]
        private CanvasGroup canvasGroup;

        public static YACupPartView Create()
        {
            return Env.GetPrefab2("cups/cup").GetComponent<YACupPartView>();
        }

        public void setAlpha(int alpha)
        {
            canvasGroup.alpha = alpha;
        }


        /// <summary>
        /// Has a side effect: it first points the frame at the sprite "frame_player_" plus
        /// colorName, then returns the avatar image for the caller to fill.
        /// </summary>
        public AvatarImageSquare getAvatarImage(string colorName)
        {
            avatarFrame.SetSpriteName("frame_player_" + colorName);
            return avatarImage;
        }


        /// <summary>
        /// Checks the config keys CUP1_ID up to CUPn_ID, where n is the top image's sprite count,
        /// and uses the first match i as sprite index i - 1. For example, a playerCupId equal to
        /// CUP3_ID selects sprite 2. If the cup shop is disabled or nothing matches, index 0 is
        /// used.
        /// </summary>
        public void updateCup(int playerCupId, int playerIndex)
        {
            var spriteOffset = 0;

            if (Env.GetBoolean("ENABLE_CUP_SHOP"))
            {
                for (var i = 1; i <= top.NumberOfSprites; i++)
                {
                    if (Env.GetInt("CUP" + i + "_ID") == playerCupId)
                    {
                        spriteOffset = i - 1;
                        break;
                    }
                }
            }

            // The inside colour is indexed by seat, not by cup, so every player can show the same
            // cup design in a different colour.
            insideColor.SetSpriteIndex(playerIndex);
            top.SetSpriteIndex(spriteOffset);
            bottom.SetSpriteIndex(spriteOffset);
        }
    }
}
