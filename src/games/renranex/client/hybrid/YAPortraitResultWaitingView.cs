/*
 * Shows a panel while waiting for other players to finish. It lists each player's moves left and
 * current rank by card total, shows a countdown, and wires the close and leave buttons to the
 * presenter. SetPlayerCount turns on only the first count entries, and InitWaitingInfo fills
 * entries in the order of the given array. isShow records the visibility set by Show and Hide, and
 * IsShowing reads it.
 */
using System.Collections.Generic;
using System.Linq;
using com.selmeren.client.gui.ugui;
using games.renranex.common.cmd;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client;
using com.selmeren.util;

namespace games.renranex.client.hybrid
{
    public class YAPortraitResultWaitingView : RectTransformPanel
    {
        [SerializeField]
        protected YAPortraitResultScreenEntry[] entries;

        [SerializeField]
        protected TextMeshProUGUI title;

        [SerializeField]
        protected Button closeButton;

        [SerializeField]
        protected Button leave;

        [SerializeField]
        protected Text leaveLabel;

        [SerializeField]
        protected TextMeshProUGUI timerlabel;

        [SerializeField]
        protected Transform timerContainer;

        [SerializeField]
        protected Graphic waitingLabel;

        [SerializeField]
        protected Graphic titleLabel;

        private string animParam = "hidden";

        private bool isShow;

        public virtual void SetPlayerCount(int count)
        {
            for (int i = 0; i < entries.Length; i++)
            {
                // With count 3 and four entries, entries 0 to 2 are shown and entry 3 is hidden.
                entries[i].SetActive(i < count);
            }
        }

        public virtual void InitView(YAPortraitRoundResultWaiting presenter)
        {
            Reset();
            closeButton.onClick.RemoveAllListeners();
            closeButton.onClick.AddListener(presenter.OnClosePressed);
            leave.onClick.RemoveAllListeners();
            leave.onClick.AddListener(presenter.LeaveButtonPressed);
            waitingLabel.SetText(Env.GetString("LB_WAITING_FOR_OTHER_PLAYERS"));
            titleLabel.SetText(Env.GetString("LB_WAITING_PLAYERS"));
        }

        private void Reset()
        {
        }

        public virtual void InitWaitingInfo(YAPlayer[] players)
        {
            // The sorted copy, highest total first, is used only to find each player's rank; rows
            // still follow the input order.
            List<YAPlayer> sortPlayers = players.OrderByDescending(x => x.getCard().getTotalPoints()).ToList();
            
            for (int i = 0; i < players.Length; i++)
            {
                YAPlayer player = players[i];
                // Rank is the one-based index in the sorted list, and the stable sort keeps input
                // order on ties, so two players with 40 points get ranks 1 and 2. entries needs at
                // least players.Length elements.
                entries[i].UpdateInfo(player, sortPlayers.FindIndex(x => x == player) + 1);
            }
        }

        public void UpdateTime(long time)
        {
            // Integer division turns milliseconds into whole seconds before formatting, so 65999
            // becomes 65.
            timerlabel.text = AlarmClock.FormatTime((int)(time / 1000), false);
        }

        public void Show()
        {
            isShow = true;
            rectTransform.SetAsLastSibling();
            rectTransform.SetVisible(true);
        }

        public void Hide()
        {
            rectTransform.SetVisible(false);
            isShow = false;
        }

        public bool IsShowing()
        {
            return isShow;
        }
    }
}
