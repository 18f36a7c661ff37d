namespace com.selmeren.client.content.screens.main.game.gameresult.view {
	using com.selmeren.client.data;
	using com.selmeren.client.data.player;
	using com.selmeren.client.gui;
	using com.selmeren.client.gui.ugui;
	using com.selmeren.client.nio.cmd;
	using Rect = com.selmeren.util.geom.Rectangle;
	using UnityEngine;
	using UnityEngine.UI;
	using Transform = UnityEngine.Transform;

	/// <seealso cref= com.selmeren.client.gui.ugui.RectTransformPanel </seealso>
	public class DetailsPanel : RectTransformPanel {

		/// <summary>
		/// The content.
		/// </summary>
		[SerializeField]
		private RectTransform content;

		/// <summary>
		/// The time.
		/// </summary>
		private GameDetails time;

		/// <summary>
		/// The pot.
		/// </summary>
		private GameDetails pot;

		/// <summary>
		/// The game info.
		/// </summary>
		private GameDetails gameInfo;

		/// <summary>
		/// The game type.
		/// </summary>
		private GameDetails gameType;

		/// <summary>
		/// The game results.
		/// </summary>
		private GameResultScreen gameResults;

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		public DetailsPanel() {
		}

		/// <summary>
		/// Gets details panel.
		/// 
		/// @param gameResults the game results
		/// @return the details panel
		/// </summary>
		public static DetailsPanel Create(GameResultScreen gameResults) {
			DetailsPanel details = Env.GetPrefab2<DetailsPanel>("GameResults/DetailsPanel");
			details.gameResults = gameResults;
			// The four detail rows are created once here and reused on every init.
			details.time = GameDetails.Create(Env.GetString(DefaultKeySet.LB_TIME), "gui_icon_small_time");
			details.pot = GameDetails.Create(Env.GetString(DefaultKeySet.LB_POT), "gui_icon_small_pot");
			details.gameInfo = GameDetails.Create(Env.GetString(DefaultKeySet.LB_GAME_SPECIALS), "gui_button_small_stats");
			// The game-type icon name is built from the client's game id, e.g. id 5 gives
			// "game_5".
			details.gameType = GameDetails.Create(Env.GetString(DefaultKeySet.LB_GAME_TYPE), "game_" + Env.GetClient().game_id);
			details.time.RectTransform.SetParent(details.content, false);
			details.pot.RectTransform.SetParent(details.content, false);
			details.gameInfo.RectTransform.SetParent(details.content, false);
			details.gameType.RectTransform.SetParent(details.content, false);
			return details;
		}

		/// <summary>
		/// Inits the specified msg.
		/// </summary>
		public void init() {
			// Reads the round result from the owning screen, so that screen's init must have set m
			// before this runs.
			SRoundResult msg = gameResults.m;

			time.setStatText(GameResultScreen.formatTime(msg.roundTime));
			pot.setStatText(gameResults.getPotInfo());
			gameInfo.init(gameResults.getGameSpecificInfo());
			gameType.init(gameResults.getGameTypeInfo());
		}
	}
}
