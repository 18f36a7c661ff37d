/*
 * Triple-mode header that returns an array of slots with score text through PlayersHeader, so the
 * inherited player-count, avatar and scaling logic all operate on playersTriple. It adds per-slot
 * scores, avatar click callbacks and a reversed avatar order.
 */
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using System;
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

namespace games.renranex.client.hybrid
{
    public class HybridCardHeaderTripleMode : HybridCardHeader
    {
        [SerializeField, Header("Player Containers for Triple Mode")]
        private HeaderPlayerInfoTripleMode[] playersTriple;

        public override HeaderPlayerInfo[] PlayersHeader
        {
            get { return playersTriple; }
        }
        
        public void SetScoreForPlayer(int localPlayerPosition, string score)
        {
            playersTriple[localPlayerPosition].Score = score;
        }
        
        /// <summary>
        /// Only slots below playerCount get a listener, and only if the avatar has a Button. Each
        /// closure captures its own copy of the index, so clicking slot 1 calls action(1).
        /// </summary>
        public void SetAvatarClickListener(Action<int> action, int playerCount)
        {
            for (int pi = 0; pi < playerCount; pi++)
            {
                var playerHeader = playersTriple[pi];
                var button = playerHeader.AvatarImage.GetComponent<Button>();
                if (button != null)
                {
                    button.ResetEvents();
                    int index = pi;
                    button.onClick.AddListener(()=> 
                    {
                        action(index);
                    });
                }
            }
        }

        /// <summary>
        /// Players fill the slots in reverse order. With three players, players[0] goes to slot 2,
        /// players[1] to slot 1 and players[2] to slot 0.
        /// </summary>
        public override void SetPlayers(YAPlayer[] players)
        {
            var i = 0;
            for (int pi = players.Length - 1; pi >= 0; pi--)
            {
                players[i++].ApplyAvatar(PlayersHeader[pi].AvatarImage);
            }
        }
    }
}
