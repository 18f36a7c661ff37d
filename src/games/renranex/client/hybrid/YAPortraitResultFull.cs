/*
 * Presenter for the end-of-game result screen. The constructor places the view under the given
 * parent and links the view back to this presenter. InitInfo sizes the view for the round's
 * players and fills it. It then finds the local player's entry by a case-insensitive name match
 * and passes it to initShares, which may schedule a level-up screen or show a victory share.
 * Leaving hides the view and sends a leave-game message unless the client is already in the
 * hybrid-result state.
 */
using System;
using System.Collections.Generic;
using games.renranex.client.engine;
using games.renranex.client.panels;
using games.renranex.common.cmd;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.nio;
using com.selmeren.util;
using UnityEngine;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data.player;
using com.selmeren.util.support;
using DG.Tweening;

namespace games.renranex.client.hybrid
{
    public class YAPortraitResultFull : SimplePresenter<YAPortraitResultFullView>
    {
        public YAPortraitResultFull(RectTransform parent)
        {
            view.RectTransform.SetParent(parent);
            view.InitView(this);
        }

        public void InitInfo(SYARoundResult msg, Dictionary<string, YAPlayer> players)
        {
            view.SetPlayerCount(msg.players.Count);
            view.InitRoundResultInfo(msg, players);
            
            SRoundResult.Entry myEntry = null;
            // If several entries match, the last one wins. If none match, myEntry stays null and
            // initShares does nothing.
            foreach (var playerResult in msg.players)
            {
                if (playerResult.name.ToLower() == Env.GetMe().getName().ToLower())
                {
                    myEntry = playerResult;
                }
            }
            
            initShares(msg, myEntry);
        }

        public void Show()
        {
            view.Show();
        }

        /// <summary>
        /// Level-up takes precedence: with room themes off and a level gained, the level-up screen
        /// is scheduled and the win share is skipped. The int delay is turned into seconds plus
        /// 0.25, so 0 gives 0.25 s and 2 gives 2.25 s.
        /// </summary>
        public void initShares(SRoundResult m, SRoundResult.Entry myEntry = null, int delay = 0)
        {
            if (myEntry != null)
            {
                bool skipFirstShare = false;
                // Level Up Share
                if (!Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME) && BasicPlayer.isLevelUp(myEntry.exp, myEntry.gainExp))
                {
                    skipFirstShare = true;
                    TweenMax.delayedCall(delay/1f + 0.25f, () => YAShareScreen.showLevelUpScreen(BasicPlayer.getLevel(myEntry.exp)));
                }
    
                if (skipFirstShare)
                    return;
    
                // Win Share
                if (myEntry.place == 0)
                {
                    SRoundResult.Entry secondPlayer = null;
                    List<string> winners = new List<string>();
                    // Gathers every other player with a non-negative place into winners and keeps
                    // the lowest place among them as secondPlayer. For places 0 (me), 1 and 2,
                    // secondPlayer has place 1 and winners holds both names.
                    foreach (var playerResult in m.players)
                    {
                        if (playerResult.place >= 0)
                        {
                            if (playerResult != myEntry)
                            {
                                if (secondPlayer == null || playerResult.place < secondPlayer.place)
                                    secondPlayer = playerResult;
                            }
    
                            if (playerResult != myEntry)
                            {
                                winners.Add(playerResult.name);
                            }
                        }
                    }

                    // Requires the runner-up's place to be strictly greater than 0, so a tie for
                    // first, where another player also has place 0, shows no victory screen.
                    if (secondPlayer != null && secondPlayer.place > myEntry.place)
                    {
                        YAShareScreen.showVictoryScreen(myEntry.gainMoney, secondPlayer.name, winners);
                    }
                }
            }
        }

        public void Hide()
        {
            view.Hide();
            view.SetVisible(false);
        }

        /// <summary>
        /// Hides first, then sends MUI_LEAVE_GAME only if the player state is not PS_HYBRID_RESULT.
        /// </summary>
        public void LeaveButtonPressed()
        {
            Hide();
			if ( Env.GetClient().listener.getPlayerState() != PlayerState.PS_HYBRID_RESULT ) 
			{
                Env.GetClient().addMsg(Protocol.MUI_LEAVE_GAME);
			}
        }

        /// <summary>
        /// Only hides the view; unlike LeaveButtonPressed, it sends no message.
        /// </summary>
        public void OnClosePressed()
        {
            view.Hide();
        }

        protected override YAPortraitResultFullView CreateView()
        {
            return Env.GetPrefab2("game/result_screen_finished").GetComponent<YAPortraitResultFullView>();
        }
    }
}
