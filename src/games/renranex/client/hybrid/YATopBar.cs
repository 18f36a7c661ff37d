/*
 * Main-screen top bar presenter that extends the shared TopBar with cup and dice shop shortcuts, a
 * friends list and a friend-request badge. It also adds analytics around settings, profile and
 * wallet. Those three overrides run the base behaviour first and record an event only when the
 * home screen's selected page is home or lobby. View work goes through the YATopBarView built by
 * CreateView.
 */
using com.selmeren.client;
using com.selmeren.client.content;
using com.selmeren.client.phone;
using com.selmeren.client.phone.view;
using com.selmeren.client.data.tracking.aws;
using System;

namespace games.renranex.client.hybrid
{
    public class YATopBar : TopBar
    {

        private ContentPanePhonePortrait contentPane;

        /// <summary>
        /// Gives the base class an action that records a GIFT_CLAIM tracking event at the main
        /// screen.
        /// </summary>
        public YATopBar(ContentPanePhonePortrait contentPane): base(() =>
        {
            TrackerAWS.SimpleEvent(Evt.GIFT_CLAIM, EvtLoc.MAIN_SCREEN);
        })
        {
            this.contentPane = contentPane;
        }

        protected override TopBarView CreateView()
        {
            return YATopBarView.Create(this);
        }
        private static EvtLoc? GetAnalyticsEventLocation()
        {
            // Casts the current home screen to YAHomeScreenHybrid, so it must be that type when
            // this runs; any page other than home or lobby yields null.
            var currentPage = ((games.renranex.client.panels.YAHomeScreenHybrid)Env.GetClient().contentPane.homeScreen).SelectedPage;
            EvtLoc? eventLocation = null;
            if (currentPage == "home")
            {
                eventLocation = EvtLoc.MAIN_SCREEN;
            }
            else if (currentPage == "lobby")
            {
                eventLocation = EvtLoc.LOBBY;
            }
            return eventLocation;
        }
        public override void ShowSettings()
        {
            base.ShowSettings();
            var eventLocation = GetAnalyticsEventLocation();
            if(eventLocation != null)
            {
                TrackerAWS.SimpleEvent(Evt.MAINMENU, (EvtLoc)eventLocation);
            }
        }
        /// <summary>
        /// Replaces the base behaviour and opens the phone content pane's chat, with no tracking
        /// event.
        /// </summary>
        public override void ShowChat()
        {
            Env.GetClient().GetContentPane<ContentPanePhone>().ShowChat();
        }

        public override void ShowMyProfile()
        {
            base.ShowMyProfile();
            var eventLocation = GetAnalyticsEventLocation();
            if (eventLocation != null)
            {
                TrackerAWS.OpenProfile((EvtLoc)eventLocation, Env.GetMe().getId());
            }
        }

        public override void ShowWalletDialog()
        {
            base.ShowWalletDialog();
            var eventLocation = GetAnalyticsEventLocation();
            if (eventLocation != null)
            {
                TrackerAWS.SimpleEvent(Evt.SHOP, (EvtLoc)eventLocation);
            }
        }

        /// <summary>
        /// The cup and dice shortcuts always report the main screen as their location, unlike the
        /// page-based overrides.
        /// </summary>
        public void ShopCups()
        {
            Env.GetClient().contentPane.showGameItemShop(com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.renranexCup);
            TrackerAWS.SimpleEvent(Evt.INVENTORY_CUPS, EvtLoc.MAIN_SCREEN);
        }

        public void ShopDice()
        {
            Env.GetClient().contentPane.showGameItemShop(com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.royaldiceDice);
            TrackerAWS.SimpleEvent(Evt.INVENTORY_DICE, EvtLoc.MAIN_SCREEN);
        }
        public void ShowUpdateBalanceAnim()
        {
            // GetView casts the view built by CreateView, which is a YATopBarView.
            GetView<YATopBarView>().ShowUpdateBalanceAnim();
        }
        public void OnFriendsList()
        {
            contentPane.ShowFriendsList();
        }
        public override void OnNumOfFriendRequests(int numOfRequests)
        {
            GetView<YATopBarView>().OnNumOfFriendRequests(numOfRequests);
        }

    }
}
