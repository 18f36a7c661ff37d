/*
 * Presents the home screen's mode choices and shop links, and keeps their locks in step with the
 * current player. The constructor subscribes to the player object, so each change re-runs
 * itemChanged, which locks Triple below level 2 and Party below level 3 on the view that
 * CreateView built. The mode handlers either open a create-game dialog or bring up the landing
 * room list with the matching tab pressed, and each one reports a tracking event.
 */
using com.selmeren.client;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.screens.main.lobby.home;
using games.renranex.client.list.room;
using com.selmeren.client.data;
using com.selmeren.client.data.list;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;

namespace games.renranex.client.panels
{
    public class YAHomeScreen : HomeScreen, ItemListener
    {
        private bool needToShowTutorial;

        public YAHomeScreen()
        {
            Env.GetMe().addListener(this);
        }

        public void itemChanged(Item item)
        {
            // NORMAL game isn't locked at all

            ((YAHomeScreenView)(view)).SetTripleLocked(Env.GetMe().getLevel() < 2);
            ((YAHomeScreenView)(view)).SetPartyLocked(Env.GetMe().getLevel() < 3, Env.GetMe().isAdmin());
        }

        protected override HomeScreenView CreateView()
        {
            return YAHomeScreenView.Create(this);
        }

        public override void suggestedSettings(SUnqueue m)
        {
            YASuggestedGameDialog yaSuggestedGameDialog = new YASuggestedGameDialog(m);
            yaSuggestedGameDialog.show();
        }

        public void OnNormal()
        {
            if (needToShowTutorial && System.Convert.ToInt32(Env.GetMe().getStatValue(PlayerStats.GAMES_WON)) < 1)
            {
                needToShowTutorial = false;
            }
            else
            {
                // A first argument of 0 is what Normal passes, while OnTriple passes 1; the two -1
                // values are passed unchanged in both.
                YACreateGameDialogSimple dialog = new YACreateGameDialogSimple(0, -1, -1);
                dialog.show();

                TrackerAWS.SimpleEvent(Evt.NORMAL, EvtLoc.MAIN_SCREEN, false);
            }
        }

        public void OnTriple()
        {
            YACreateGameDialogSimple dialog = new YACreateGameDialogSimple(1, -1, -1);
            dialog.show();

            TrackerAWS.SimpleEvent(Evt.TRIPLE, EvtLoc.MAIN_SCREEN, false);
        }

        public void OnParty()
        {
            TrackerAWS.SimpleEvent(Evt.PARTY, EvtLoc.MAIN_SCREEN, false);

            YARoomlistDialog dialog = (YARoomlistDialog)Env.GetClient().contentPane.GetLandingScreen();
            YARoomlistDialogView view = (YARoomlistDialogView)dialog.GetView();
            // The tab is pressed on the view before Show, so the dialog opens with that tab
            // already selected; rooms follows the same order with the classic tab.
            view.ButtonPartyPressed();
            dialog.Show();
        }

        public override void rooms()
        {
            YARoomlistDialog dialog = (YARoomlistDialog)Env.GetClient().contentPane.GetLandingScreen();
            YARoomlistDialogView view = (YARoomlistDialogView)dialog.GetView();
            view.ButtonClassicPressed();
            dialog.Show();

            TrackerAWS.SimpleEvent(Evt.ROOMLIST, EvtLoc.MAIN_SCREEN, false);
        }

        public void ShopCups()
        {
            Env.GetClient().contentPane.showGameItemShop(com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.renranexCup);
        }

        public void ShopDice()
        {
            Env.GetClient().contentPane.showGameItemShop(com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.royaldiceDice);
        }

        public static void RateOurApplication()
        {
            // The rating prompt is skipped when the user has opted out or did not win the latest
            // played game.
            if (Env.GetBoolean(DefaultKeySet.USER_CFG_DONT_SHOW_RATING_POPUP, false) || !Env.GetMe<YAPlayer>().getWonLatestPlayedGame())
                return;

            // Either threshold is enough: with a launch count of 5 against a required 5, the
            // dialog shows even if no games were played in a row.
            if (Env.GetInt("USER_CFG_APP_LAUNCH_COUNT") >= Env.GetInt("APP_LAUNCH_COUNT_NEEDED_TO_RATE_APP")
                || Env.GetInt("USER_CFG_PLAYED_GAMES_IN_A_ROW") >= Env.GetInt("PLAYED_GAMES_IN_A_ROW_NEEDED_TO_RATE_APP"))
            {
                RatingDialog ratingDialog = new RatingDialog();
                ratingDialog.Show();
            }
        }
    }
}
