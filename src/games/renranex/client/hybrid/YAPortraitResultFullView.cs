/*
 * Full round-result panel. It places each player's result in a fixed entry slot chosen by player
 * color, marks the winner, and wires the leave and close buttons to the presenter.
 * InitRoundResultInfo uses the round-result message when there is one and otherwise falls back to
 * the live player objects' card totals. The animator's playerCount integer selects the layout, and
 * it is deferred through a coroutine until the animator is initialized. Hide only fires the
 * CloseIsPressed trigger, while HideEvent is what makes the panel invisible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.selmeren.client;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using games.renranex.common.cmd;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.hybrid
{
    public class YAPortraitResultFullView : RectTransformPanel
    {
        [SerializeField]
        protected Animator animator;

        [SerializeField]
        protected YAPortraitResultScreenEntry[] entries;

        [SerializeField]
        private TextMeshProUGUI title;

        [SerializeField]
        private Button leave;

        [SerializeField]
        protected Button close;

        [SerializeField]
        private TextMeshProUGUI leaveLabelText;

        [SerializeField]
        private AnimationClip CloseAnim;

        [SerializeField]
        private PlayerResultAnimObjects[] animatedObjectsForPlayers;

        /// <summary>
        /// Fixes each player's slot in entries by color: Purple 0, Blue 1, Green 2, Orange 3. A
        /// color missing from this map throws KeyNotFoundException on lookup.
        /// </summary>
        private Dictionary<YAPlayer.PlayerColor, int> coloredPlayerPosition = new Dictionary<YAPlayer.PlayerColor, int>
        {
            {YAPlayer.PlayerColor.Blue, 1},
            {YAPlayer.PlayerColor.Green, 2},
            {YAPlayer.PlayerColor.Orange, 3},
            {YAPlayer.PlayerColor.Purple, 0}
        };

        private string animParam = "hidden";

        protected Coroutine initChecker;


        public virtual void SetPlayerCount(int count)
        {
            if (animator.isInitialized)
            {
                animator.SetInteger("playerCount", count);
            }
            else
            {
                initChecker = Env.StartCoroutine(checkWhenInited(count));
            }
        }
        
        /// <summary>
        /// Polls once per frame until the animator is initialized, then sets the count that
        /// SetPlayerCount could not set earlier.
        /// </summary>
        private IEnumerator checkWhenInited(int count)
        {
            while (!animator.isInitialized)
            {
                yield return null;
            }
            animator.SetInteger("playerCount", count);
        }

        public virtual void InitRoundResultInfo(SYARoundResult msg, Dictionary<string, YAPlayer> players)
        {
            Reset();

            if (msg != null)
            {
                // The winner is the entry with the lowest place; OrderBy is stable, so on a tie
                // the first one in message order wins. An empty players list makes First throw.
                SRoundResult.Entry winner = msg.players.OrderBy(x => x.place).First();
                
                for (int i = 0; i < msg.players.Count; i++)
                {
                    SRoundResult.Entry entryItem = msg.players[i];
                    // Every name in the message must be a key in both players and entryHash, or
                    // the lookup throws.
                    YAPlayer player = players[entryItem.name];
                    int playerPosition = coloredPlayerPosition[player.getColor()];
                    entries[playerPosition].UpdateInfo(entryItem, msg.entryHash[entryItem.name]);
                    if (winner.name == entryItem.name)
                    {
                        entries[playerPosition].ShowWinnerAnimation();
                    }
                }
            }
            else
            {
                // Without a message, each slot shows the player's name, moves left and current
                // card total, with the position label left at its default of 0.
                foreach (var player in players.Values)
                {
                    int playerPosition = coloredPlayerPosition[player.getColor()];
                    entries[playerPosition].UpdateInfo(player);
                }
            }
        }

        public virtual void InitView(YAPortraitResultFull presenter)
        {
            Reset();
            // Removing listeners first keeps repeated InitView calls from stacking duplicate
            // handlers.
            leave.onClick.RemoveAllListeners();
            leave.onClick.AddListener(presenter.LeaveButtonPressed);
            close.onClick.RemoveAllListeners();
            close.onClick.AddListener(presenter.OnClosePressed);
        }
        
        protected void Reset()
        {
            // With more than one entry, exactly the first four are reset, so the array must then
            // hold at least four.
            if (entries != null && entries.Length > 1)
            {
                for (int i = 0; i < 4; i++)
                {
                    entries[i].Reset();
                }
            }
        }

        public virtual void Show()
        {
            // Becoming the last sibling draws the panel above its siblings.
            rectTransform.SetAsLastSibling();
            rectTransform.SetVisible(true);
        }

        public void Hide()
        {
            animator.SetTrigger("CloseIsPressed");
        }
    
        public void HideEvent()
        {
            rectTransform.SetVisible(false);
        }
        
        
        /// <summary>
        /// Pairs one player's info and banner transforms so they are shown or hidden together.
        /// </summary>
        [Serializable]
        class PlayerResultAnimObjects
        {
            public Transform info;
            public Transform banner;
            
            public void SetVisible(bool visible)
            {
                info.SetVisible(visible);
                banner.SetVisible(visible);
            }
        }
    }
}
