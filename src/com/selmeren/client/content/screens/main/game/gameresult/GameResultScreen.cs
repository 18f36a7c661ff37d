using com.selmeren.client.content.screens.main.game.gameresult.view;
using com.selmeren.client.data.achiev;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using DG.Tweening;
using com.selmeren.util;
using com.selmeren.util.geom;
using com.selmeren.util.support;
using UnityEngine;
using Dimension = com.selmeren.util.geom.Dimension;
using Entry = com.selmeren.client.nio.cmd.SRoundResult.Entry;

namespace com.selmeren.client.content.screens.main.game.gameresult {
	using System;
	using System.Linq;
	using Client = com.selmeren.client.Client;
	using DefaultKeySet = com.selmeren.client.data.DefaultKeySet;
	using UIUtils = com.selmeren.client.gui.UIUtils;
	using Message = com.selmeren.client.nio.Message;
	using Protocol = com.selmeren.client.nio.Protocol;
	using SRoundResult = com.selmeren.client.nio.cmd.SRoundResult;
	using SPersonalRoundResultMsg = com.selmeren.client.nio.cmd.SPersonalRoundResultMsg;
	using NumberFormat = com.selmeren.util.support.NumberFormat;
	using Timer = com.selmeren.util.support.Timer;
	using UnityEngine;

	/// <summary>
	/// The Class GameResultScreen.
	/// </summary>
	public class GameResultScreen : ResultDialog {

		/// <summary>
		/// Indicates type of result displayed by the screen
		/// </summary>
		public enum ResultType {
			MEDALS,
			SCORE
		}

		/// <summary>
		/// The holder.
		/// </summary>
		private readonly GameResultScreenView peer;

		/// <summary>
		/// The results panel.
		/// </summary>
		protected ResultsPanel resultsPanel;

		/// <summary>
		/// The details panel.
		/// </summary>
		protected DetailsPanel detailsPanel;

		/// <summary>
		/// The rematch panel.
		/// </summary>
		protected RematchPanel rematchPanel;

		/// <summary>
		/// The acc panel.
		/// </summary>
		protected AccomplishmentsPanel accPanel;

		/// <summary>
		/// The controls panel.
		/// </summary>
		protected ControlsPanel controlsPanel;

		/// <summary>
		/// The m.
		/// </summary>
		protected internal SRoundResult m;

		/// <summary>
		/// The grayer.
		/// </summary>
		private FinalScreenOverlay grayer;

		/// <summary>
		/// The nf.
		/// </summary>
		protected static NumberFormat nf;

		/// <summary>
		/// The stat names.
		/// </summary>
		protected readonly System.Collections.Generic.Dictionary<int, string> statNames =
			new System.Collections.Generic.Dictionary<int, string>();

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		public GameResultScreen() {
			// Stat names must be filled in before the panels are built, as subclasses may override
			// initStatNames.
			initStatNames();

			peer = GameResultScreenView.Create(this);

			// Panels are added to the container in this order.
			controlsPanel = ControlsPanel.Create(this);
			peer.AddPanel(controlsPanel);

			accPanel = AccomplishmentsPanel.Create();
			peer.AddPanel(accPanel);

			resultsPanel = ResultsPanel.Create(this);
			peer.AddPanel(resultsPanel);

			detailsPanel = DetailsPanel.Create(this);
			peer.AddPanel(detailsPanel);

			// The overlay is created here but not added to the view.
			grayer = FinalScreenOverlay.Create(this);
		}

		static GameResultScreen() {
			// Two-digit minimum, so formatTime pads each part, e.g. 5 becomes "05".
			nf = NumberFormat.getIntegerInstance();
			nf.setMinimumIntegerDigits(2);
		}

		public RectTransform GetView() {
			return peer.RectTransform;
		}

		/// <summary>
		/// Init stat names.
		/// </summary>
		protected virtual void initStatNames() {
			// Keys are stat ids from statChanges. Ids 9 and 10 have no name and are shown as the
			// bare number.
			statNames[1] = DefaultKeySet.LB_STAT_EXPERIENCE;
			statNames[2] = DefaultKeySet.LB_STAT_PLAYED_ROUNDS;
			statNames[3] = DefaultKeySet.LB_STAT_PLAYED_TIME;
			statNames[4] = DefaultKeySet.LB_STAT_SNOOPED_ROUNDS;
			statNames[5] = DefaultKeySet.LB_STAT_SNOOPED_TIME;
			statNames[6] = DefaultKeySet.LB_STAT_WON_ROUNDS;
			statNames[7] = DefaultKeySet.LB_STAT_TIED_ROUNDS;
			statNames[8] = DefaultKeySet.LB_STAT_LOST_ROUNDS;
			statNames[11] = DefaultKeySet.LB_STAT_STREAKS;
			statNames[12] = DefaultKeySet.LB_STAT_MAX_RATING;
			statNames[13] = DefaultKeySet.LB_STAT_MAX_STREAKS;
			statNames[14] = DefaultKeySet.LB_STAT_LEVEL;
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		protected void clear() {
		}

		/// <summary>
		/// Initializes the specified msg.
		/// 
		/// @param msg the new message
		/// </summary>
		public void init(SRoundResult msg) {
			// Clears the old content and sets m before initImpl, because every panel's init reads
			// m.
			clear();
			m = msg;
			initImpl();
		}

		/// <summary>
		/// Inits the impl.
		/// </summary>
		protected virtual void initImpl() {
			accPanel.init();
			resultsPanel.init(m, false);
			controlsPanel.setGsid(m);
			// Calls the two-argument init, so the wait timer stays hidden and is not started.
			controlsPanel.init(true, true);
			detailsPanel.init();
			//Show the score
			ShowResults(ResultType.SCORE);
		}

		/// <summary>
		/// Starts the animations.
		/// </summary>
		public void startAnimations() {
			resultsPanel.startAnimations(0);
		}

		/// <summary>
		/// Gets the num of entries.
		/// 
		/// @param m the m
		/// @return the num of entries
		/// </summary>
		protected internal int getNumOfEntries(SRoundResult m) {
			int res = 0;
			// Entries with a negative place are not counted.
			foreach (Entry e in m.players) { // Entries without winning results have
											 // negative place
				if (e.place >= 0) {
					res++;
				}
			}
			return res;
		}

		/// <summary>
		/// Gets the place label.
		/// 
		/// @param e the e
		/// @return the place
		/// </summary>
		public virtual string getPlaceLabel(Entry e) {
			// Entries with equal place in team game.
			if (Env.GetMyGame() != null && Env.GetMyGame().isTeamGame()) {
				// In team games every place other than 0 shows as "2".
				return e.place == 0 ? "1" : "2";
			}

			// Places are zero-based, so place 0 shows as "1".
			return Convert.ToString(e.place + 1);
		}

		/// <summary>
		/// Gets the place icon.
		/// 
		/// @param e the e
		/// @return the place icon
		/// </summary>
		protected internal virtual Sprite getPlaceIcon(Entry e) {
			return null;
		}

		/// <summary>
		/// Gets the personal no winning result entry.
		/// 
		/// @return the personal no winning result entry
		/// </summary>
		protected internal virtual Entry getPersonalNoWinningResultEntry() {
			return null;
		}

		/// <summary>
		/// Checks for your entry.
		/// 
		/// @return true, if successful
		/// </summary>
		public bool hasYourEntry() {
			bool res = false;
			foreach (Entry e in m.players) {
				// Case-sensitive compare, unlike the case-insensitive match the entry panels use.
				if (e.name.Equals(Env.GetMe().getName())) {
					res = true;
					break;
				}
			}
			return res;
		}

		/// <summary>
		/// Returns game specific info
		/// </summary>
		/// <returns> first row is names, second row is values </returns>
		protected internal virtual string[][] getGameSpecificInfo() {
			SPersonalRoundResultMsg msg = m.personalRoundResult;
			if (msg == null) {
				return null;
			}

			// Returns null both when there is no personal result and when it has no stat changes,
			// so callers must handle null.
			int size = msg.statChanges.Count;
			if (size > 0) {
				string[][] ar = new string[2][];
				for (int i = 0; i < ar.Length; ++i) {
					ar[i] = new string[size];
				}
				int current = 0;
				int[] keys = msg.statChanges.Keys.ToArray();
				// Stats are sorted by id so the lines appear in a fixed order.
				Array.Sort(keys);
				foreach (int statId in keys) {
					string name = CollectionsExtensions.Get(statNames, statId);
					// Falls back to the numeric id when no name is registered.
					ar[0][current] = name == null ? statId.ToString() : Env.GetString(name);
					ar[1][current] = getFormattedStatValue(statId, CollectionsExtensions.Get(msg.statChanges, statId));
					current++;
				}
				return ar;
			}

			return null;
		}

		protected string getFormattedStatValue(int id, int value) {
			switch (id) {
			case 3:
			case 5:
				// Stats 3 and 5 are times and always get a "+", e.g. 3725 gives "+01:02:05".
				return "+" + formatTime(value);
			default:
				// Only positive values get a "+"; zero and negative values show as they are.
				return (value <= 0 ? string.Empty : "+") + value;
			}
		}

		/// <summary>
		/// Gets the game type info.
		/// 
		/// @return String[] the game type info where first is label and the second is
		///         value
		/// </summary>
		protected internal virtual string[][] getGameTypeInfo() {
			// One label and a null values row, which GameDetails.init accepts.
			return new string[][] { new string[] { Env.GetMyGame() == null ? "Unknown" : Env.GetMyGame().getType() }, null };
		}

		/// <summary>
		/// Gets the pot info.
		/// 
		/// @return the pot info
		/// </summary>
		protected internal virtual string getPotInfo() {
			return UIUtils.moneyToString(m.pot, false);
		}

		/// <summary>
		/// Format time.
		/// 
		/// @param secs the secs
		/// @return the string
		/// </summary>
		protected internal static string formatTime(int secs) {
			// Hours are not wrapped at 24, e.g. 90000 seconds gives "25:00:00".
			int h = secs / 3600;
			int m = (secs % 3600) / 60;
			int s = secs % 60;
			return nf.format(h) + ":" + nf.format(m) + ":" + nf.format(s);
		}

		/// <summary>
		/// Compare.
		/// 
		/// @param e1 the e1
		/// @param e2 the e2
		/// @return the int
		/// </summary>
		public virtual int compare(SRoundResult.Entry e1, SRoundResult.Entry e2) {
			// Sorts ascending by place; subtraction is enough while places stay small.
			return e1.place - e2.place;
		}

		/// <summary>
		/// Do show details.
		/// </summary>
		public void ShowDetails() {
			detailsPanel.SetVisible(true);
			resultsPanel.SetVisible(false);
		}

		/// <summary>
		/// Do show results.
		/// 
		/// @param type the type
		/// </summary>
		public void ShowResults(ResultType type) {
			detailsPanel.SetVisible(false);
			resultsPanel.SetVisible(true);
			resultsPanel.switchPlayerInfo(type);
		}

		/// <summary>
		/// Creates the game results info.
		/// </summary>
		/// <param name="e"> the e </param>
		/// <param name="player"> </param>
		/// <returns> the abstract game results info </returns>
		protected internal virtual AbstractGameResultsInfoPanel createGameResultsInfo(SRoundResult.Entry e, BasicPlayer player) {
			return new PersonalMessagePanel(player);
		}

		/// <summary>
		/// Show the game result final screen gray the screen
		/// </summary>
		/// <param name="final"> </param>
		public void ShowFinalScreen(bool final) {
			if (final) {
				grayer.Show();
				// Showing the final table switches to the game screen with the overlay shown.
				Env.GetClient().contentPane.showScreen(GameScreenType.GAME);
			} else {
				grayer.Hide();
				Env.GetClient().contentPane.showScreen(GameScreenType.GAME_RESULTS);
			}
		}

		/// <summary>
		/// Hide buttons that should be accessible in the gray mode
		/// </summary>
		public void hideButtons() {
			controlsPanel.hideButtons();
		}

		/// <summary>
		/// Inform the User which observed player results is displayed.
		/// </summary>
		/// <param name="playerName"> </param>
		/// <param name="flag"> </param>
		public void setVote(string playerName, bool flag) {
		}

		/// <summary>
		/// Hide the game result content panel
		/// </summary>
		public void hidePanel() {
		}

		/// <summary>
		/// Show the previously hidden content panel
		/// </summary>
		public void showPanel() {
		}

		/// <summary>
		/// Returns indicator whether gameresult screen is visible to the user.
		/// </summary>
		/// <returns> </returns>
		public bool isShowing() {
			return false;
		}

		public class AbstractGameResultsInfoPanel : RectTransformPanel {
			public virtual void setSize(ResultsPanel.EntrySize size) {
			}
		}
	}
}
