/*
 * Card for one offered tournament, built from the Main/tournament_card prefab. NewTournamentsView
 * creates and places the cards. Init localises every label, formats the stake and the top three
 * payouts, and binds the enter button to open the info dialog for these settings. The player count
 * shows "00" until NewTournamentsView pushes a count through SetPlayers.
 */
using com.selmeren.bingotournament.client.data;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.bingotournament.client.content.screens.lobby.view
{
    internal sealed class BTTournamentCardView : RectTransformPanel
    {
        [SerializeField]
        private Graphic name;

        [SerializeField]
        private Text costText;
        [SerializeField]
        private Text costValue;
        [SerializeField]
        private Text playersText;
        [SerializeField]
        private Text playersValue;
        [SerializeField]
        private Text stagesText;
        [SerializeField]
        private Text stagesValue;
        [SerializeField]
        private Text Stage1Text;
        [SerializeField]
        private Text Stage1Value;
        [SerializeField]
        private Text Stage2Text;
        [SerializeField]
        private Text Stage2Value;
        [SerializeField]
        private Text Stage3Text;
        [SerializeField]
        private Text Stage3Value;

        [SerializeField]
        private Button enter;

        public static BTTournamentCardView Create()
        {
            BTTournamentCardView view = Env.GetPrefab2<BTTournamentCardView>("Main/tournament_card");
            return view;
        }

        public void Init(TournamentSettings ts, BTHomeScreen homeScreen)
        {
            // The title's localisation key is the LB_ prefix joined with the settings name.
            name.SetText(Env.GetString(DefaultKeySet.LB_ + ts.name));
            costText.text = Env.GetString(DefaultKeySet.LB_COST);
            playersText.text = Env.GetString(DefaultKeySet.LB_PLAYERS);
            stagesText.text = Env.GetString(BTKeySet.LB_STAGES);
            Stage1Text.text = Env.GetString(BTKeySet.LB_WINNER);
            Stage2Text.text = Env.GetString(BTKeySet.LB_2ND_PLACE);
            Stage3Text.text = Env.GetString(BTKeySet.LB_3RD_PLACE);

            costValue.text = UIUtils.moneyToString(ts.stake, true);
            // Placeholder shown until the first active-player update reaches this card.
            playersValue.text = "00";
            stagesValue.text = ts.stages.ToString();
            // Payouts are keyed by stage number from the top. With 4 stages, the winner's prize is
            // the entry for 4, second place is 3 and third place is 2.
            Stage1Value.text = UIUtils.moneyToString(ts.payouts.Get(ts.stages), true);
            // The byte cast wraps below zero, so a 1-stage setting looks up 0 here and 255 for
            // third place.
            Stage2Value.text = UIUtils.moneyToString(ts.payouts.Get((byte)(ts.stages - 1)), true);
            Stage3Value.text = UIUtils.moneyToString(ts.payouts.Get((byte)(ts.stages - 2)), true);

            enter.SetText(Env.GetString(BTKeySet.LB_ENTER_TOURNAMENT));
            // Each Init call replaces the previous listener, so a card that is updated several times
            // opens the dialog once per click with the latest settings.
            enter.onClick.RemoveAllListeners();
            // The lambda captures this call's ts, so a click opens the dialog with the settings
            // from the most recent Init.
            enter.onClick.AddListener(() => homeScreen.ShowTournamentDialog(ts));
        }

        public void SetPlayers(int players)
        {
            playersValue.text = players.ToString();
        }
    }
}
