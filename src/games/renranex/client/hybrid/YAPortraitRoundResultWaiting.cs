/*
 * Presenter for the dialog shown while waiting for the round result. It loads the view from a
 * prefab path, places it under the parent, and Show stores an optional callback that Hide calls
 * after hiding. Both closing and leaving therefore run that callback. UpdateTime passes the
 * countdown on only while the view is showing.
 */
using games.renranex.client.engine;
using games.renranex.common.cmd;
using com.selmeren.client;
using com.selmeren.client.nio;
using com.selmeren.util;
using System;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data.player;
using com.selmeren.util.support;
using UnityEngine;

namespace games.renranex.client.hybrid
{
    public class YAPortraitRoundResultWaiting : HybridPresenter<YAPortraitResultWaitingView>
    {
        private Action onClose;

        public YAPortraitRoundResultWaiting(RectTransform parent) : base("game/result_dialog_waiting")
        {
            view.RectTransform.SetParent(parent);
        }

        protected override void Init(YAPortraitResultWaitingView waitingView)
        {
            waitingView.InitView(this);
        }

        /// <summary>
        /// Each call replaces the stored callback, and calling without one clears it.
        /// </summary>
        public void Show(Action onCloseCallback = null)
        {
            onClose = onCloseCallback;
            view.Show();
        }

        public void OnClosePressed()
        {
            Hide();
        }

        public void Hide()
        {
            view.Hide();
            if (onClose != null)
            {
                onClose();
            }
        }

        /// <summary>
        /// Sets the player count from the array length before filling the waiting info.
        /// </summary>
        public void InitInfoForWaiting(YAPlayer[] players, YAPlayer myPlayer)
        {
            view.SetPlayerCount(players.Length);
            UpdateUsersInfo(players);
        }

        public void UpdateUsersInfo(YAPlayer[] players)
        {
            view.InitWaitingInfo(players);
        }

        public void LeaveButtonPressed()
        {
            // Hide runs the close callback before any leave message is queued.
            Hide();
			if ( Env.GetClient().listener.getPlayerState() != PlayerState.PS_HYBRID_RESULT ) 
			{
                Env.GetClient().addMsg(Protocol.MUI_LEAVE_GAME);
			}
        }

        public void UpdateTime(long time)
        {
            if (view.IsShowing())
            {
                view.UpdateTime(time);
            }
        }
    }
}
