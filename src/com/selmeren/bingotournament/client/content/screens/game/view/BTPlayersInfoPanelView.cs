/*
 * Drives the versus panel shown during a round: two player info views, a phase timer whose
 * animator gets the Intro, TimeAdded, TimeOut and Outro triggers, a phase label, and a shared
 * game-message label. The message methods only enqueue text. Update shows one message at a time on
 * the label and clears it after a configured display time, so queued messages appear in FIFO
 * order. The prizes field keeps the highest prize count passed to ShowClaimMessage, so the "prizes
 * left" text never counts back up. Reset zeroes it and empties the queue.
 */
namespace com.selmeren.bingotournament.client.content.screens.game.view
{
    using com.selmeren.bingotournament.client.data;
    using com.selmeren.bingotournament.client.nio.cmd;
    using com.selmeren.client;
    using com.selmeren.client.data;
    using com.selmeren.client.gui.ugui;
    using com.selmeren.util;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    internal sealed class BTPlayersInfoPanelView : RectTransformPanel
    {
        [SerializeField] BTPlayerInfoView me;
        [SerializeField] BTPlayerInfoView opp;

        [SerializeField] TMPro.TextMeshProUGUI vs;
        [SerializeField] TextTimer timer;

        [SerializeField] Graphic prizeInfo;
        [SerializeField] Animator animator;

        [SerializeField] TMPro.TextMeshProUGUI labelPhase;

        private BTPlayersInfoPanel presenter;

        /// <summary>
        /// Filled by the Show*Message methods and drained one entry at a time by Update. It is
        /// created only in Create, and Update relies on it.
        /// </summary>
        Queue<string> messages;
        private int prizes;

        public static BTPlayersInfoPanelView Create(BTPlayersInfoPanel presenter, Graphic gameMessageLabel)
        {
            BTPlayersInfoPanelView view = Env.GetPrefab2<BTPlayersInfoPanelView>("Game/versus_panel");
            view.presenter = presenter;
            view.vs.text = Env.GetString(DefaultKeySet.LB_VS);
            // The label passed in replaces the serialized prizeInfo, so messages go to the
            // caller's label. It is emptied because Update only shows a new message while the
            // label text is empty.
            view.prizeInfo = gameMessageLabel;
            view.prizeInfo.SetText(string.Empty);
            view.messages = new Queue<string>();
            return view;
        }

        public void Init(SRoundData.PlayerInfo me, SRoundData.PlayerInfo opp)
        {
            this.me.Init(me.name, me.exp);
            this.opp.Init(opp.name, opp.exp);
        }

        public void UpdatePrizes(bool me, int prizes)
        {
            if (me)
            {
                this.me.SetPrizes(prizes);
            }
            else
            {
                opp.SetPrizes(prizes);
            }
        }

        /// <summary>
        /// Pending callback that fires the TimeOut trigger, kept so GameFinished can cancel it.
        /// </summary>
        DG.Tweening.Tween timeoutTween;
        /// <summary>
        /// Used when time is added: the countdown restarts at the new remaining time and TimeAdded
        /// plays.
        /// </summary>
        public void UpdateTimer(int timeLeft)
        {
            SetGameTime(timeLeft);
            animator.SetTrigger("TimeAdded");
        }

        public void StartTimer(int timeLeft, int delay)
        {
            // delay is in milliseconds. The timer starts only after the delay has passed, with the
            // delay taken off the time: timeLeft 60000 and delay 3000 start it at 57000 three
            // seconds later.
            com.selmeren.util.support.TweenMax.delayedCall(delay / 1000f, () =>
            {
                SetGameTime(timeLeft - delay);
                animator.SetTrigger("Intro");
            });
        }

        void SetGameTime(int timeLeft)
        {
            timer.setTotalTimeMillis(timeLeft);
            timer.StartTimer();
            // TimeOut fires when the remaining time reaches PHASE_TIME_RUNNING_OUT_MS. With
            // timeLeft 57000 and a setting of 10000, it fires after 47 s.
            timeoutTween = com.selmeren.util.support.TweenMax.delayedCall((timeLeft - Env.GetInt(BTKeySet.PHASE_TIME_RUNNING_OUT_MS)) / 1000f, () =>
            {
                animator.SetTrigger("TimeOut");
            });
        }

        public void ShowMessage(string msg)
        {
            messages.Enqueue(msg);
        }

        public void ShowStartMessage(WinType winType)
        {
            var typeName = Env.GetString(BTKeySet.WIN_TYPE_NAMES[(int)winType]);
            var msg = Env.GetString(BTKeySet.LB_START_INFO_MESSAGE)
                .Replace("<winType>", typeName);
            messages.Enqueue(msg);
        }

        public void ShowClaimMessage(bool me, int prizes, WinType winType)
        {
            string msg;
            if (me)
            {
                msg = Env.GetString(BTKeySet.LB_GAME_MESSAGE_YOU_CLAIMED);
            }
            else
            {
                msg = Env.GetString(BTKeySet.LB_GAME_MESSAGE_OPP_CLAIMED);
            }

            // Keeps the largest count seen, so a lower count arriving later cannot raise the
            // remaining number. After 1 prize on twoPrizes, the suffix says 1 is left.
            this.prizes = System.Math.Max(prizes, this.prizes);

            // Other win types get no prizes-left suffix.
            switch (winType)
            {
                case WinType.twoPrizes:
                    msg += Env.GetString(BTKeySet.LB_GAME_MESSAGE_PRIZES_LEFT)
                                .Replace("<amount>", (2 - this.prizes).ToString());
                    break;

                case WinType.threePrizes:
                    msg += Env.GetString(BTKeySet.LB_GAME_MESSAGE_PRIZES_LEFT)
                                .Replace("<amount>", (3 - this.prizes).ToString());
                    break;
            }

            messages.Enqueue(msg);
        }

        public void ShowPhaseMessage(Phase.Type type, int time)
        {
            // time is in milliseconds and is shown as whole seconds, truncated: 15500 gives 15.
            // Phase types other than extra and overtime enqueue nothing.
            switch (type)
            {
                case Phase.Type.extra:
                    var msg = Env.GetString(BTKeySet.LB_GAME_MESSAGE_EXTRATIME)
                        .Replace("<amount>", (time / 1000).ToString());
                    messages.Enqueue(msg);
                    break;

                case Phase.Type.overtime:
                    msg = Env.GetString(BTKeySet.LB_GAME_MESSAGE_OVERTIME)
                        .Replace("<amount>", (time / 1000).ToString());
                    messages.Enqueue(msg);

                    // Overtime queues a second message, which appears after the first one's
                    // display time.
                    messages.Enqueue(Env.GetString(BTKeySet.LB_GAME_MESSAGE_LAST_PRIZE));
                    break;
            }
        }

        void Update()
        {
            // An empty label means no message is on screen. The delayed clear below makes it empty
            // again, so the next queued message appears on a later frame.
            if (messages.Count > 0 && prizeInfo.GetText() == string.Empty)
            {
                var msg = messages.Dequeue();
                prizeInfo.SetText(msg);
                com.selmeren.util.support.TweenMax.delayedCall(Env.GetInt(BTKeySet.GAMESCREEN_MESSAGE_DISPLAY_TIME_MS) / 1000f, () =>
                    {
                        prizeInfo.SetText(string.Empty);
                    });
            }
        }

        public void SetPhase(int currentPhase)
        {
            labelPhase.SetVisible(true);
            // currentPhase is zero-based, so 0 is shown as Phase: 1.
            labelPhase.text = "Phase: " + (currentPhase + 1);
        }

        public void GameFinished()
        {
            animator.SetTrigger("Outro");
            if (timeoutTween != null)
            {
                // Kill(false) stops the tween without completing it, so TimeOut is not triggered
                // after Outro.
                timeoutTween.Kill(false);
                timeoutTween = null;
            }
        }

        public void Reset()
        {
            // Zeroing prizes restarts the prizes-left count for a new round.
            prizes = 0;
            timer.SetVisible(false);
            vs.SetVisible(true);
            labelPhase.text = string.Empty;
            prizeInfo.SetText(string.Empty);
            messages.Clear();
        }
    }
}
