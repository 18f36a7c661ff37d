/*
 * Shows a tournament's stage ladder in a dialog and sends its button clicks to the presenter.
 * Create loads the prefab and wires the back button once. Either Init overload then calls
 * initData, which clears the earlier start and abandon listeners and stage rows, rebuilds the
 * rows, and only then adds fresh listeners. The Tournament overload continues or leaves a running
 * tournament; the settings overload starts a new one with abandon hidden.
 */
using UnityEngine;
using com.selmeren.bingotournament.client.data;
using com.selmeren.util;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.client;

using com.selmeren.util.support;

namespace com.selmeren.bingotournament.client.content.screens.lobby.view
{
    internal sealed class TournamentInfoDialogView : InternalDialog3D
    {
        [SerializeField]
        private UnityEngine.UI.Graphic textName;
        [SerializeField]
        public UnityEngine.UI.Button buttonStart;
        [SerializeField]
        private UnityEngine.UI.Button buttonBack;
        [SerializeField]
        public UnityEngine.UI.Button buttonAbandon;
        [SerializeField]
        private UnityEngine.RectTransform container;

        TournamentInfoDialog presenter;

        public static TournamentInfoDialogView Create(TournamentInfoDialog presenter)
        {
            var v = Env.GetPrefab2<TournamentInfoDialogView>("Ladder/panel_ladder");
            v.presenter = presenter;
            // Clear leaves this listener in place, so it is added here only, once per view.
            v.buttonBack.onClick.AddListener(() => { Env.HideDialog(v); });

            v.buttonStart.SetText(Env.GetString(DefaultKeySet.LB_START_GAME));
            return v;
        }

        public void Init(Tournament t)
        {
            TournamentSettings ts = TournamentSettingsManager.Instance.GetSettings(t.settingsId);
            initData(ts, t);

            // Must come after initData, whose Clear removes start and abandon listeners; added any
            // earlier, they would be dropped.
            buttonStart.onClick.AddListener(() =>
            {
                presenter.ContinueTournament(t.id);
            });

            buttonAbandon.onClick.AddListener(() =>
            {
                presenter.OnLeaveButton(t.id);
            });
            buttonAbandon.SetVisible(true);
        }

        public void Init(TournamentSettings ts)
        {
            initData(ts, null);

            buttonStart.onClick.AddListener(() =>
            {
                presenter.StartTournament(ts.id);
            });
            buttonAbandon.SetVisible(false);
        }

        private void initData(TournamentSettings ts, Tournament t)
        {
            Clear();
            textName.SetText(Env.GetString(string.Concat(DefaultKeySet.LB_, ts.name)));
            // With no tournament, stage 0 is drawn active and every later stage as next.
            int currentStage = t == null ? 0 : t.currentStage;
            // Rows are appended from the highest stage index down, so the last stage sits at the
            // top of the container.
            for (int i = ts.stages - 1; i >= 0; i--)
            {
                StageItemView item = StageItemView.Create();
                // Names count back from the final: with 3 stages, i=2 reads STAGE_NAMES[0], i=1
                // reads [1] and i=0 reads [2]. More stages than names leaves every row unnamed.
                string stageName = ts.stages > BTKeySet.STAGE_NAMES.Length ? string.Empty : Env.GetString(BTKeySet.STAGE_NAMES[ts.stages - 1 - i]);
                StageItemView.type stageType;
                if (i == currentStage)
                    stageType = StageItemView.type.active;
                else if (i < currentStage)
                    stageType = StageItemView.type.passed;
                else
                    stageType = StageItemView.type.next;
                // Payout keys are 1-based stage numbers, so stage index 0 reads key 1.
                long prize = ts.payouts.Get((byte)(i + 1));

                // No tournament, or no history entry with this stage id, yields a null opponent
                // name.
                var stageHistory = t == null ? null : t.history.Find(s => s.id == i);
                var oppName = stageHistory == null ? null : stageHistory.opponentName;

                item.Init(stageType, stageName, prize, oppName);
                item.RectTransform.SetParent(container, false);
            }
        }

        public void Clear()
        {
            buttonStart.onClick.RemoveAllListeners();
            buttonAbandon.onClick.RemoveAllListeners();

            // Unity's Destroy is deferred to the end of the frame, so the children stay in place
            // while this loop walks them.
            foreach (Transform child in container)
            {
                Destroy(child.gameObject);
            }
        }
    }
}
