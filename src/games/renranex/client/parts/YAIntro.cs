/*
 * Shows the pre-game intro. init stores the game panel, sets the start label and hides the view.
 * play fills one avatar, name and ready slot for each player, chosen by that player's index, then
 * fires an animator trigger built from the player count. When the animation ends, onIntroFinished
 * forwards to the panel. Subclasses can override how slots are filled and how the animation
 * starts.
 */
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio;
using com.selmeren.util;
using TMPro;
using UnityEngine;

namespace games.renranex.client.parts
{
    public class YAIntro : MonoBehaviour
    {
        [SerializeField] 
        protected List<AvatarImageSquare> avatars;
        [SerializeField]
        protected List<TextMeshProUGUI> names;
        [SerializeField]
        protected List<TextMeshProUGUI> readys;
        [SerializeField]
        protected TextMeshProUGUI start;
        [SerializeField] 
        protected Animator anim;
        
        private IYAGamePanel gamePanel;

        /// <summary>
        /// Must run before play or onIntroFinished, because gamePanel stays null until it is set
        /// here.
        /// </summary>
        public virtual void init(IYAGamePanel gamePanel)
        {
            this.gamePanel = gamePanel;
            start.text = Env.GetString("LB_INTRO_START");
            hide();
        }

        /// <summary>
        /// The player index picks the slot in avatars, names and readys, so every index must be
        /// below the size of each of those lists.
        /// </summary>
        public void play(Dictionary<int, YAPlayer> playerHash)
        {
            foreach (YAPlayer player in playerHash.Values)
            {
                int playerIndex = player.getIndex();
                player.ApplyAvatar(avatars[playerIndex]);
                ApplyNamesAndReady(playerIndex, player);
            }
            StartPlayAnimation(playerHash.Count);
        }
        
        public virtual void ApplyNamesAndReady(int playerIndex, YAPlayer player)
        {
            names[playerIndex].text = player.getName();
            readys[playerIndex].text = Env.GetString("LB_INTRO_READY");
        }

        protected virtual void StartPlayAnimation(int playerCount)
        {
            // For example, three players set the trigger "intro3".
            anim.SetTrigger("intro" + playerCount);
        }

        public void onIntroFinished() {
            gamePanel.onIntroFinished();
        }

        public virtual void show()
        {
            gameObject.SetVisible(true);
        }

        public virtual void hide()
        {
            gameObject.SetVisible(false);
            // Clears exactly four slots, so avatars must hold at least four entries; null entries
            // are skipped.
            for (int i = 0; i < 4; i++)
            {
                AvatarImageSquare avatar = avatars[i];
                if (avatar != null)
                {
                    avatar.ResetAvatar();
                }
            }
        }

        public bool isShown()
        {
            return gameObject.IsVisible();
        }
    }
}
