/*
 * Party-mode result screen built on YAPortraitResultFullView. It fills entries in message order
 * instead of by player color and counts down to the next round. It selects its layout with an
 * "<n>players" animator trigger, which waits in a per-frame polling coroutine if the animator is
 * not yet initialized. Unlike the base, InitView wires only the close button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using games.renranex.client.panels.partymode;
using games.renranex.common.cmd;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.hybrid
{
    public class YAPortraitResultFullPartyModeView : YAPortraitResultFullView
    {
        [SerializeField]
        private RoundTimer timer;

        public override void InitRoundResultInfo(SYARoundResult msg, Dictionary<string, YAPlayer> players)
        {
            if (msg != null && msg.players != null && msg.players.Count > 0)
            {
                timer.setTotalTime(msg.nextRoundDelay);
                // Caps the rows at five, so entries needs at least min(5, player count) elements;
                // with 7 players only the first 5 in message order are shown.
                int count = Mathf.Min(5, msg.players.Count);

                for (int i = 0; i < count; i++)
                {
                    SRoundResult.Entry entryItem = msg.players[i];
                    // Each entry's extra result is looked up by name in entryHash, so a name
                    // missing there throws.
                    entries[i].UpdateInfo(entryItem, msg.entryHash[entryItem.name]);
                }
     
                timer.start();
            }
        }

        public override void SetPlayerCount(int count)
        {
            if (animator.isInitialized)
            {
                animator.SetTriggerSafe(count + "players");
            }
            else
            {
                // The coroutine runs on Env, and its handle is kept in initChecker, shared with
                // the base class.
                initChecker = Env.StartCoroutine(WaitForInitialize(count));
            }
        }

        private IEnumerator WaitForInitialize(int count)
        {
            while (!animator.isInitialized)
            {
                yield return null;
            }

            animator.SetTrigger(count + "players");
        }

        public override void InitView(YAPortraitResultFull presenter)
        {
            Reset();
            close.onClick.RemoveAllListeners();
            close.onClick.AddListener(presenter.OnClosePressed);
        }

        public override void Show()
        {
            base.Show();
            // Turns the animator on after the base has moved the panel to the front and made it
            // visible.
            animator.enabled = true;
        }
    }
}
