/*
 * Fills one lobby row for a running tournament with its localized name, last-stage payout and
 * current stage, and makes a click open the tournament dialog through the presenter. Create sets
 * the presenter, so it must run before Init.
 */
using UnityEngine;
using com.selmeren.bingotournament.client.data;
using com.selmeren.util;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;

using com.selmeren.util.support;
using com.selmeren.client;

namespace com.selmeren.bingotournament.client.content.screens.lobby.view
{
    internal sealed class TournamentItemView : RectTransformPanel
    {
        [SerializeField]
        private UnityEngine.UI.Graphic name;
        [SerializeField]
        private UnityEngine.UI.Text prizeValue;

        [SerializeField]
        private UnityEngine.UI.Text stageText;
        [SerializeField]
        private UnityEngine.UI.Text stageValue;

        [SerializeField]
        private UnityEngine.UI.Button button;

        BTHomeScreen presenter;

        public static TournamentItemView Create(BTHomeScreen presenter, bool lastStage)
        {
            var v = Env.GetPrefab2<TournamentItemView>("Main/tournament_item");
            v.presenter = presenter;
            return v;
        }

        public void Init(Tournament t)
        {
            TournamentSettings ts = TournamentSettingsManager.Instance.GetSettings(t.settingsId);
            // The settings name is an int, appended to the LB_ prefix to build the label key.
            name.SetText(Env.GetString(string.Concat(DefaultKeySet.LB_, ts.name)));
            // Payout keys run from 1 to stages, so key ts.stages is the final prize: with 4 stages
            // it reads key 4.
            prizeValue.text = UIUtils.moneyToString(ts.payouts.Get(ts.stages), true);

            stageText.text = Env.GetString(BTKeySet.LB_STAGE);
            // currentStage is 0-based, so stage 0 shows as 1.
            stageValue.text = (t.currentStage+1).ToString();

            // Each Init call replaces the previous listener, so the dialog opens once per click
            // with the latest tournament.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                presenter.ShowTournamentDialog(t);
            });
        }
    }
}
