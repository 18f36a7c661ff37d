/*
 * Presenter for the tournament info popup. Show fills the view from either a running Tournament or
 * offered TournamentSettings and opens it through Env.ShowDialog. Start, continue and abandon each
 * queue one request message with the client and then hide the dialog. Start carries the int
 * settings id, while continue and abandon carry the long tournament id. Leaving a tournament first
 * goes through a yes/no confirmation, and the abandon request is sent only from its confirming
 * callback.
 */
using com.selmeren.bingotournament.client.content.screens.lobby.view;
using com.selmeren.bingotournament.client.data;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.nio;
using com.selmeren.util;
using UnityEngine.Events;

namespace com.selmeren.bingotournament.client.content.screens.lobby
{
    internal sealed class TournamentInfoDialog : Presenter<TournamentInfoDialogView>
    {
        /// <summary>
        /// Request codes sent to the client, one for each action the dialog offers.
        /// </summary>
        private const short START_TOURNAMENT_REQ = 501;
        private const short CONTINUE_TOURNAMENT_REQ = 502;
        private const short ABANDON_TOURNAMENT_REQ = 503;

        public BTHomeScreen homeScreen;
        private ConfirmDialog abandonDialog;

        public TournamentInfoDialog(BTHomeScreen homeScreen)
        {
            this.homeScreen = homeScreen;
            // One confirmation dialog is created up front and reused for every leave request.
            abandonDialog = ConfirmDialog.Create();
            view = TournamentInfoDialogView.Create(this);
        }
        public void Show(Tournament t)
        {
            view.Init(t);
            Env.ShowDialog(view);
        }
        public void Show(TournamentSettings ts)
        {
            view.Init(ts);
            Env.ShowDialog(view);
        }
        public void Hide()
        {
            Env.HideDialog(view);
        }
        public void StartTournament(int settingsId)
        {
            // Msg.Int is used here because settings ids are int, while tournament ids below are
            // long and go in Msg.LongM.
            Env.GetClient().addMsg(new Msg.Int(START_TOURNAMENT_REQ, settingsId));
            Hide();
        }
        public void ContinueTournament(long id)
        {
            Env.GetClient().addMsg(new Msg.LongM(CONTINUE_TOURNAMENT_REQ, id));
            Hide();
        }
        public void AbandonTournament(long id)
        {
            Env.GetClient().addMsg(new Msg.LongM(ABANDON_TOURNAMENT_REQ, id));
            Hide();
        }
        public void OnLeaveButton(long id)
        {
            // The lambda captures id, so confirming abandons the tournament whose leave button was
            // pressed.
            abandonDialog.Show(() => AbandonTournament(id), null, Env.GetString(BTKeySet.LB_ABANDON_TOURNAMENT_CONFIRMATION), Env.GetString(DefaultKeySet.LB_YES), Env.GetString(DefaultKeySet.LB_NO), true);
        }
    }
}
