/*
 * Header strip with one slot per seat and a pot display. setPlayerCount activates the first
 * playerCount slots, SetPlayers applies each player's avatar to the slot with the same index, and
 * SetCurrentPlayer tweens the slot scales so the current player grows and the others shrink. All
 * of these read the slots through PlayersHeader, which a subclass can override to supply a
 * different slot array.
 */
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using System;
using UnityEngine;
using DG.Tweening;
using TMPro;

namespace games.renranex.client.hybrid
{
    public class HybridCardHeader : RectTransformPanel, IChangePlayerCount
    {
        private const float ANIM_TIME = 0.2f;

        [Tooltip("Value between 1 and 2.")]
        [Range(1f, 2f)]
        [SerializeField]
        [Space(10)]
        private float activePlayerScale;

        [Tooltip("Value between 0.5 and 1")]
        [Range(0.5f, 1f)]
        [SerializeField]
        private float nonActivePlayerScale;

        [SerializeField, Header("Player Containers for Normal Mode")]
        private HeaderPlayerInfo[] players;

        [SerializeField]
        private TextMeshProUGUI potLabel;
        
        [SerializeField]
        private TextMeshProUGUI potValue;

        private int prevPlayerIndex = -1;
        private int currentPlayerIndex = - 1;

        public virtual HeaderPlayerInfo[] PlayersHeader
        {
            get { return players; }
        }

        /// <summary>
        /// With four slots, a count of 2 activates slots 0 and 1 and hides slots 2 and 3. The
        /// stored indices are reset to -1.
        /// </summary>
        public virtual void setPlayerCount(int playerCount)
        {
            for (int index = 0; index < PlayersHeader.Length; index++)
            {
                HeaderPlayerInfo headerPlayer = PlayersHeader[index];
                headerPlayer.Active = index < playerCount;
            }

            prevPlayerIndex = -1;
            currentPlayerIndex = -1;
        }

        public void SetPot(string pot)
        {
            potValue.text = pot;
        }

        /// <summary>
        /// Player i maps to slot i, so there must be at least as many slots as players.
        /// </summary>
        public virtual void SetPlayers(YAPlayer[] players)
        {
            for (int i = 0; i < players.Length; i++)
            {
                players[i].ApplyAvatar(PlayersHeader[i].AvatarImage);
            }
        }

        /// <summary>
        /// Every slot tweens over ANIM_TIME (0.2 s). An index that matches no slot shrinks all of
        /// them to nonActivePlayerScale.
        /// </summary>
        public void SetCurrentPlayer(int newPlayerIndex)
        {
            for (int i = 0; i < PlayersHeader.Length; i++)
            {
                PlayersHeader[i].PlayerContainer.DOScale(i == newPlayerIndex ? activePlayerScale : nonActivePlayerScale, ANIM_TIME);
            }
        }
    }
}
