/*
 * Fills and wires the end-of-stage dialog. Create loads the prefab and hooks the buttons to the
 * presenter: next to NextStage, and back, back2 and ok to ReturnToLobby. Init fills both players'
 * avatars, names, levels and trophies from the round data. It then picks the win content or the
 * lose content by comparing the stage winner with the local player's uid. A win shows the stage
 * payout, then either the tournament-won layout with only ok, or back and next to go on. A loss or
 * a draw shows the lose content.
 */
namespace com.selmeren.bingotournament.client.content.screens.game.view
{
    using com.selmeren.bingotournament.client.nio.cmd;
    using com.selmeren.client;
    using com.selmeren.client.data;
    using com.selmeren.client.data.player;
    using com.selmeren.client.gui;
    using com.selmeren.client.gui.ugui;
    using com.selmeren.util;
    using System;
    using com.selmeren.bingotournament.client.data;
    using com.selmeren.util.support;
    using UnityEngine.UI;
    using UnityEngine;

    internal sealed class BTResultDialogView : InternalDialog3D
    {
        [SerializeField] AvatarImageSquare player1avatar;
        [SerializeField] AvatarImageSquare player2avatar;

        [SerializeField] TMPro.TextMeshProUGUI header;
        [SerializeField] Text stage;

        [SerializeField] Text playerName1;
        [SerializeField] Text playerName2;
        [SerializeField] TMPro.TextMeshProUGUI vs;
        [SerializeField] TMPro.TextMeshProUGUI xp1;
        [SerializeField] TMPro.TextMeshProUGUI xp2;

        [SerializeField] Transform[] trophys1;
        [SerializeField] Transform[] trophys2;

        [SerializeField] Transform contentWin;
        [SerializeField] Transform contentLose;

        [SerializeField] TMPro.TextMeshProUGUI resultWin;
        [SerializeField] Text rewardLabel;
        [SerializeField] Text rewardValue;
        [SerializeField] Button back;
        [SerializeField] Button next;
        [SerializeField] Button ok;
        [SerializeField] Button gesture;

        [SerializeField] TMPro.TextMeshProUGUI resultLose;
        [SerializeField] Text subheaderLose;
        [SerializeField] Button back2;
        [SerializeField] Button gesture2;

        BTResultDialog presenter;

        public static BTResultDialogView Create(BTResultDialog presenter)
        {
            BTResultDialogView view = Env.GetPrefab2<BTResultDialogView>("Game/result_dialog");
            view.presenter = presenter;
            view.initButtons();
            return view;
        }

        void initButtons()
        {
            next.onClick.AddListener(presenter.NextStage);
            back.onClick.AddListener(presenter.ReturnToLobby);
            back2.onClick.AddListener(presenter.ReturnToLobby);
            ok.onClick.AddListener(presenter.ReturnToLobby);

            next.SetText(Env.GetString(DefaultKeySet.LB_NEXT_ROUND));
            ok.SetText(Env.GetString(DefaultKeySet.LB_OK));
        }

        public void Init(SStageFinished m, TournamentSettings settings, SRoundData.PlayerInfo me, SRoundData.PlayerInfo opp)
        {
            Env.GetClient().ApplyAvatar(player1avatar, me.name, -1);
            Env.GetClient().ApplyAvatar(player2avatar, opp.name, -1);

            // The header key is built by appending the tournament settings name to the LB_ prefix.
            header.text = Env.GetString(DefaultKeySet.LB_ + settings.name);
            // Stage ids are zero-based, so id 0 is shown as stage 1.
            stage.text = Env.GetString(BTKeySet.LB_STAGE) + ' ' + (m.stage.id + 1);

            playerName1.text = me.name;
            playerName2.text = opp.name;
            vs.text = Env.GetString(DefaultKeySet.LB_VS);
            // Shown as levels derived from experience, not as raw experience.
            xp1.text = BasicPlayer.getLevel(me.exp).ToString();
            xp2.text = BasicPlayer.getLevel(opp.exp).ToString();

            // All trophies are hidden first, so the delayed reveal below starts from an empty row.
            foreach (var x in trophys1)
            {
                x.SetVisible(false);
            }
            foreach (var x in trophys2)
            {
                x.SetVisible(false);
            }

            // After 2 seconds, each side shows one trophy per prize, capped at the slots
            // available: 5 prizes with 3 slots show 3.
            com.selmeren.util.support.TweenMax.delayedCall(2, () =>
            {
                for (var i = 0; i < Math.Min(me.prizes, trophys1.Length); i++)
                {
                    trophys1[i].SetVisible(true);
                }
                for (var i = 0; i < Math.Min(opp.prizes, trophys2.Length); i++)
                {
                    trophys2[i].SetVisible(true);
                }
            });

            // winner holds a uid. A draw is marked as -1 and so falls into the lose branch.
            var me_win = m.winner == me.uid;
            contentWin.SetVisible(me_win);
            contentLose.SetVisible(!me_win);

            if (me_win)
            {
                rewardLabel.text = Env.GetString(DefaultKeySet.LB_REWARDS);
                // Payouts are looked up by the one-based stage number as a byte: stage id 1 reads
                // entry 2.
                rewardValue.text = UIUtils.moneyToString(settings.payouts.Get((byte)(m.stage.id + 1)), false);
                if (m.tournamentFinished)
                {
                    resultWin.text = Env.GetString(BTKeySet.LB_YOU_WON_TOURNAMENT);
                    back.SetVisible(false);
                    next.SetVisible(false);
                    ok.SetVisible(true);
                }
                else
                {
                    resultWin.text = Env.GetString(DefaultKeySet.LB_YOU_WON);
                    back.SetVisible(true);
                    next.SetVisible(true);
                    ok.SetVisible(false);
                }
            }
            else
            {
                // A draw keeps the lose content but shows the draw text and blanks the subheader
                // and the stage line.
                if (m.winner == -1)
                {
                    resultLose.text = Env.GetString(BTKeySet.LB_RESULT_DRAW);
                    subheaderLose.text = string.Empty;
                    stage.text = string.Empty;
                }
                else
                {
                    resultLose.text = Env.GetString(DefaultKeySet.LB_YOU_LOST);
                    subheaderLose.text = Env.GetString(BTKeySet.LB_OUT_OF_TOURNAMENT);
                    back.SetText(Env.GetString(DefaultKeySet.LB_BACK));
                }
            }
        }
    }
}
