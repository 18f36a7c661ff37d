/*
 * Each public method builds its event through Create, adds its own attributes and metrics, and
 * passes it to Record, which gets the shared MobileAnalyticsManager from GetManager. While no
 * manager can be made, events are dropped without error. AddAttribute skips null values, so
 * optional string arguments just leave their attribute out. RecordMonetizationEvent is the one
 * path that bypasses both Create and Record. The session and context ids stay fixed for the
 * process, while the fingerprint persists across runs in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using Amazon.MobileAnalytics.MobileAnalyticsManager;
using UnityEngine;
using com.selmeren.client.data.player;
using com.selmeren.client.content.dialogs.energy.inventory.data;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.data.tracking.aws {
	/// <summary>
	/// Player and UI events sent to AWS Mobile Analytics. Every event is a custom event named after
	/// its Evt, with the location (EvtLoc) and the other details as attributes (A) and numbers as
	/// metrics (M); the logged-in player's id, level and balance go with each one.
	/// </summary>
	public static class TrackerAWS {
		private const string APP_ID = "YOUR_AWS_MOBILE_ANALYTICS_APP_ID";

		/// <summary>
		/// PlayerPrefs key under which GetFingerprint keeps the generated id.
		/// </summary>
		private const string FINGERPRINT_PREF = "AWSMA_FINGERPRINT";

		private static MobileAnalyticsManager manager;

		/// <summary>
		/// One session per start of the application.
		/// </summary>
		private static readonly string sessionId = Guid.NewGuid().ToString();

		/// <summary>
		/// Ties the server's records of this run to the events sent from it.
		/// </summary>
		private static readonly string contextId = Guid.NewGuid().ToString("N");

		/// <summary>
		/// What the tracker knows of the current dice game.
		/// </summary>
		public class YAGameInfo {
			/// <summary>
			/// An immutable snapshot passed to IngameEvent; all five fields are sent there whenever
			/// a game is given.
			/// </summary>
			public readonly int gsid;
			public readonly string gameType;
			public readonly int stake;
			public readonly int currentScore;
			public readonly int rollsLeft;

			public YAGameInfo(int gsid, string gameType, int stake, int currentScore, int rollsLeft) {
				this.gsid = gsid;
				this.gameType = gameType;
				this.stake = stake;
				this.currentScore = currentScore;
				this.rollsLeft = rollsLeft;
			}
		}

		public static string GetSessionId() {
			return sessionId;
		}

		public static string GetContextId() {
			return contextId;
		}

		/// <summary>
		/// Identifies the installation: made once and kept in the player preferences.
		/// </summary>
		public static string GetFingerprint() {
			// A missing key gives an empty string, so the first call makes a new id and saves it
			// at once; later calls and later runs read the same id back.
			string fingerprint = PlayerPrefs.GetString(FINGERPRINT_PREF);
			if (string.IsNullOrEmpty(fingerprint)) {
				fingerprint = Guid.NewGuid().ToString("N");
				PlayerPrefs.SetString(FINGERPRINT_PREF, fingerprint);
				PlayerPrefs.Save();
			}
			return fingerprint;
		}

		public static void SimpleEvent(Evt evt, EvtLoc location, bool firstTime = false) {
			CustomEvent e = Create(evt, location);
			// Sent as a metric: true gives 1 and false gives 0.
			e.AddMetric(M.first_time.ToString(), firstTime ? 1 : 0);
			Record(e);
		}

		public static void SwitchScreen(EvtLoc location, string targetScreen, string initialScreen = null, bool gesture = false, bool? ingame = null) {
			CustomEvent e = Create(Evt.SWITCH_SCREEN, location);
			AddAttribute(e, A.target_screen, targetScreen);
			AddAttribute(e, A.initial_screen, initialScreen);
			// gesture is always sent, with false as 'tap'; a null initialScreen leaves its
			// attribute out.
			AddAttribute(e, A.gesture, gesture ? "swipe" : "tap");
			// Three states: null leaves the metric out, true sends 1 and false sends 0.
			if (ingame.HasValue) {
				e.AddMetric(M.ingame.ToString(), ingame.Value ? 1 : 0);
			}
			Record(e);
		}

		public static void ChatEvent(Evt evt) {
			Record(Create(evt, EvtLoc.GPCHAT));
		}

		public static void PrivateChatEvent(Evt evt, BasicPlayer player) {
			CustomEvent e = Create(evt, EvtLoc.PRIVATE_CHAT);
			AddPlayer(e, player);
			Record(e);
		}

		public static void StartPrivateChat(EvtLoc location, int targetUserId) {
			CustomEvent e = Create(Evt.OPEN_PRIVATE_CHAT, location);
			AddAttribute(e, A.target_userid, targetUserId.ToString());
			Record(e);
		}

		public static void SendMessage(int recipient) {
			// A negative recipient means the group chat and sends no target; for example, -1 gives
			// GPCHAT, while 42 gives PRIVATE_CHAT with target_userid 42.
			CustomEvent e = Create(Evt.SEND_MESSAGE, recipient < 0 ? EvtLoc.GPCHAT : EvtLoc.PRIVATE_CHAT);
			if (recipient >= 0) {
				AddAttribute(e, A.target_userid, recipient.ToString());
			}
			Record(e);
		}

		public static void OpenProfile(EvtLoc location, int targetUserId) {
			CustomEvent e = Create(Evt.PLAYER_PROFILE, location);
			AddAttribute(e, A.target_userid, targetUserId.ToString());
			Record(e);
		}

		public static void ProfileEvent(Evt evt, BasicPlayer player) {
			CustomEvent e = Create(evt, EvtLoc.PLAYER_PROFILE);
			AddPlayer(e, player);
			Record(e);
		}

		public static void FriendListEvent(Evt evt, string tab, BasicPlayer player) {
			CustomEvent e = Create(evt, EvtLoc.FRIEND_LIST);
			AddAttribute(e, A.target_screen, tab);
			AddPlayer(e, player);
			Record(e);
		}

		public static void ShopEvent(Evt evt, string tab, string productId = null) {
			CustomEvent e = Create(evt, EvtLoc.SHOP);
			AddAttribute(e, A.target_screen, tab);
			AddAttribute(e, A.item_id, productId);
			Record(e);
		}

		public static void InventorySelect(GameItem.Type type, int itemId) {
			// Every item type other than royaldiceDice counts as a cup.
			CustomEvent e = Create(type == GameItem.Type.royaldiceDice ? Evt.SELECT_DICE : Evt.SELECT_CUP, EvtLoc.INVENTORY);
			AddAttribute(e, A.item_id, itemId.ToString());
			Record(e);
		}

		public static void LobbyEventGame(Evt evt, int stake, string gameType) {
			CustomEvent e = Create(evt, EvtLoc.LOBBY);
			AddAttribute(e, A.game_type, gameType);
			e.AddMetric(M.stake.ToString(), stake);
			Record(e);
		}

		public static void GameQueueEvent(Evt evt, int stake, string gameType) {
			CustomEvent e = Create(evt, EvtLoc.CREATE_GAME);
			AddAttribute(e, A.game_type, gameType);
			e.AddMetric(M.stake.ToString(), stake);
			Record(e);
		}

		public static void SuggestedGameDialogEvent(Evt evt, string gameType, int stake) {
			CustomEvent e = Create(evt, EvtLoc.SUGGESTED_GAME_DIALOG);
			AddAttribute(e, A.game_type, gameType);
			e.AddMetric(M.stake.ToString(), stake);
			Record(e);
		}

		/// <summary>
		/// The score goes with the event only when one is given (not negative).
		/// </summary>
		public static void IngameEvent(Evt evt, EvtLoc location, YAGameInfo game, int scoreSubmitted = -1) {
			CustomEvent e = Create(evt, location);
			// Without game info, the event carries only the location, the player fields and any
			// score.
			if (game != null) {
				AddAttribute(e, A.gsid, game.gsid.ToString());
				AddAttribute(e, A.game_type, game.gameType);
				e.AddMetric(M.stake.ToString(), game.stake);
				e.AddMetric(M.current_score.ToString(), game.currentScore);
				e.AddMetric(M.rolls_left.ToString(), game.rollsLeft);
			}
			// The default of -1 means no score, so a score of 0 is still sent.
			if (scoreSubmitted >= 0) {
				e.AddMetric(M.score_submitted.ToString(), scoreSubmitted);
			}
			Record(e);
		}

		public static void WaitingScreenEvent(Evt evt, long stake) {
			CustomEvent e = Create(evt, EvtLoc.WAITING_SCREEN);
			e.AddMetric(M.stake.ToString(), stake);
			Record(e);
		}

		public static void WaitingMenuEvent(Evt evt, long stake) {
			CustomEvent e = Create(evt, EvtLoc.WAITING_MENU);
			e.AddMetric(M.stake.ToString(), stake);
			Record(e);
		}

		/// <summary>
		/// The rating is left out when negative (the dialog was closed without one).
		/// </summary>
		public static void RatingDialogEvent(Evt evt, int rating) {
			CustomEvent e = Create(evt, EvtLoc.FEEDBACK_DIALOG);
			if (rating >= 0) {
				e.AddMetric("rating", rating);
			}
			Record(e);
		}

		public static void VideoAdEvent(Evt evt, int rewardValue) {
			CustomEvent e = Create(evt, EvtLoc.VIDEO_ADVERTISEMENT);
			// The reward value is sent unchanged, under the literal name 'reward' rather than an M
			// value.
			e.AddMetric("reward", rewardValue);
			Record(e);
		}

		/// <summary>
		/// Records a purchase of one item at the given price.
		/// </summary>
		public static void RecordMonetizationEvent(double price, string productId, string formattedPrice, string store, string transactionId, string currency) {
			MonetizationEvent e = new MonetizationEvent();
			e.Quantity = 1;
			e.ItemPrice = price;
			e.ProductId = productId;
			e.ItemPriceFormatted = formattedPrice;
			e.Store = store;
			e.TransactionId = transactionId;
			e.Currency = currency;
			// Calls GetManager directly because Record takes only a CustomEvent; this event has no
			// location or player fields and is dropped when there is no manager.
			MobileAnalyticsManager m = GetManager();
			if (m != null) {
				m.RecordEvent(e);
			}
		}

		private static CustomEvent Create(Evt evt, EvtLoc location) {
			CustomEvent e = new CustomEvent(evt.ToString());
			AddAttribute(e, A.location, location.ToString());
			// GetMe is called only once Env.INSTANCE exists; before that, or for an id of 0 or
			// less, the player fields are left out.
			BasicPlayer me = Env.INSTANCE != null ? Env.GetMe() : null;
			if (me != null && me.getId() > 0) {
				AddAttribute(e, A.user_id, me.getId().ToString());
				e.AddMetric(M.level.ToString(), me.getLevel());
				e.AddMetric(M.balance.ToString(), me.getBalance());
			}
			return e;
		}

		private static void AddPlayer(CustomEvent e, BasicPlayer player) {
			if (player != null) {
				// Only the player's id is sent; a null player adds nothing.
				AddAttribute(e, A.target_userid, player.getId().ToString());
			}
		}

		private static void AddAttribute(CustomEvent e, A name, string value) {
			// Skipping null lets callers pass optional strings straight through.
			if (value != null) {
				e.AddAttribute(name.ToString(), value);
			}
		}

		private static void Record(CustomEvent e) {
			MobileAnalyticsManager m = GetManager();
			if (m != null) {
				m.RecordEvent(e);
			}
		}

		/// <summary>
		/// Made on the first event. A failure is logged once and leaves tracking off.
		/// </summary>
		private static MobileAnalyticsManager GetManager() {
			// A manager that was made is reused; while it is null, every call tries again, and
			// each failure is logged.
			if (manager == null) {
				try {
					manager = MobileAnalyticsManager.GetOrCreateInstance(APP_ID);
				} catch (Exception e) {
					Logger.warn("[TrackerAWS] analytics unavailable: " + e.Message);
				}
			}
			return manager;
		}
	}
}
