/*
 * Party-mode portrait game panel that adds overlays to the base view: a buy-cards part, two
 * waiting screens, a no-spins screen, a leave button and top-three widgets. Init(presenter) must
 * run before the rest is used. It creates the buy-cards dialog, hooks the buttons up to the
 * presenter and tracking events, fills the overlay texts and stacks the overlays by sibling order.
 * It then lets the presenter move its header under this view's content parent. Later calls such as
 * setTop13 reach the card through the stored presenter.
 */
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using games.renranex.client.panels;
using games.renranex.client.panels.partymode;
using games.renranex.common.cmd;
using UnityEngine;
using UnityEngine.UI;
using Env = com.selmeren.client.Env;

namespace games.renranex.client.hybrid {
	public class YAGamePanelPortraitPartyModeView : YAGamePanelPortraitView {


		[SerializeField] private YABuyCardsPart buyCardsPart;
		[SerializeField] private YAMessageOverlay waitingScreen;
		[SerializeField] private YAMessageOverlay waitingNextRoundScreen;
		[SerializeField] private YANoSpinsLeftScreen noSpinsLeftScreen;
		[SerializeField] private Button leaveButton;
		[SerializeField] private RectTransform contentParent;
		
		
		/// <summary>
		/// Default length for the top-three arrays below; serialized inspector data replaces these
		/// arrays.
		/// </summary>
		private static readonly int N = 3;
		[SerializeField] private TMPro.TextMeshProUGUI[] placesExtension = new TMPro.TextMeshProUGUI[N];
		[SerializeField] private Transform[] moneyIcons = new Transform[N];
		[SerializeField] private TMPro.TextMeshProUGUI[] balances = new TMPro.TextMeshProUGUI[N];
		[SerializeField] private AvatarImageSquare[] avatars = new AvatarImageSquare[N];
		[SerializeField] private SpecIconImage[] icons = new SpecIconImage[N];
		[SerializeField] private TMPro.TextMeshProUGUI[] names = new TMPro.TextMeshProUGUI[N];
		[SerializeField] private TMPro.TextMeshProUGUI[] scores = new TMPro.TextMeshProUGUI[N];


		/// <summary>
		/// Null until Init creates the dialog.
		/// </summary>
		public YABuyCardsDialog BuyCardsDialog
		{
			get { return buyCardsDialog; }
		}

		public YABuyCardsPart BuyCardsPart
		{
			get { return buyCardsPart; }
		}

		public YAMessageOverlay WaitingScreen
		{
			get { return waitingScreen; }
		}

		public YAMessageOverlay WaitingNextRoundScreen
		{
			get { return waitingNextRoundScreen; }
		}

		public YANoSpinsLeftScreen NoSpinsLeftScreen
		{
			get { return noSpinsLeftScreen; }
		}


		YABuyCardsDialog buyCardsDialog;
		YAGamePanelPortraitPartyMode presenter;

		public Button LeaveButton
		{
			get { return leaveButton; }
		}

		/// <summary>
		/// Both casts use "as", so a landing screen of another type yields null and the next call
		/// throws. The party tab is selected before the screen is shown.
		/// </summary>
		private void ShowRoomList()
		{
			var home = Env.GetClient().contentPane.GetLandingScreen() as games.renranex.client.list.room.YARoomlistDialog;
			var v = home.GetView() as games.renranex.client.list.room.YARoomlistDialogView;

			v.ButtonPartyPressed();
			
			home.Show();
		}

		public void Init(YAGamePanelPortraitPartyMode presenter) {
			this.presenter = presenter;

			buyCardsPart.Init(presenter);

			buyCardsPart.LeaveToHome.AddOnClickListenerSafe(() => {
				presenter.Menu.Show(true);
				TrackerAWS.WaitingScreenEvent(Evt.WAITING_MENU, presenter.RoundPrice);
			});
			

			buyCardsPart.OpenRoomList.AddOnClickListenerSafe(() => {
				ShowRoomList();
				TrackerAWS.WaitingScreenEvent(Evt.ROOMLIST, presenter.RoundPrice);
			});
			
			
			
			// The dialog is created hidden so it already exists when the presenter later needs it.
			buyCardsDialog = YABuyCardsDialog.Create();
			buyCardsDialog.Hide();

			waitingScreen.Create(Env.GetString("LB_NOT_ENOUGH_PLAYERS_TITLE"), string.Empty);
			waitingScreen.Hide();
			// Opens the room list just as ShowRoomList does, but sends no tracking event.
			waitingScreen.OnClickListener = () => {
				var home = Env.GetClient().contentPane.GetLandingScreen() as games.renranex.client.list.room.YARoomlistDialog;
				var v = home.GetView() as games.renranex.client.list.room.YARoomlistDialogView;
				
				v.ButtonPartyPressed();
				
				home.Show();
			};
				

			waitingNextRoundScreen.Create(Env.GetString("LB_NO_WINNERS_TITLE"), Env.GetString("LB_NO_WINNERS_TEXT"));
			waitingNextRoundScreen.Hide();

			// Starts hidden; the presenter decides when it appears and handles its click.
			leaveButton.SetVisible(false);
			leaveButton.onClick.AddListener(presenter.OnLeaveButtonClick);

			
			// In uGUI a later sibling draws on top. After these three calls the leave button sits
			// above the no-spins screen, which sits above the buy-cards part.
			buyCardsPart.transform.SetAsLastSibling();
			noSpinsLeftScreen.transform.SetAsLastSibling();
			
			leaveButton.transform.SetAsLastSibling();
			
			// Passes this class's own contentParent, so the header ends up inside this view's
			// content.
			presenter.ChangeHeaderParent(contentParent);
		}


		public void setTop13(SYATop13Msg m) {
			// Relies on Init having stored the presenter; otherwise it throws
			// NullReferenceException.
			presenter.CardPortraitPartyMode.UpdateTop3Info(m);
		}

		public void updateBalances(int index, long amount) {
			// index must fall within the balances array, whose default length is N = 3.
			balances[index].text = moneyToString(amount);
		}



		public string moneyToString(long value) {
			// Zero shows as "-"; every other amount goes through UIUtils.moneyToString.
			if (value == 0) {
				return "-";
			}
			return UIUtils.moneyToString(value, false);
		}


		public void UpdateUserBalance(string s)
		{
			buyCardsPart.UpdateUserBalance(s);
		}
	}

}
