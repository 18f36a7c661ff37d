namespace com.selmeren.client.content.screens.main.game.gameresult.view {
	using System.Collections.Generic;
	using com.selmeren.client.nio.cmd;
	using UnityEngine;
	using Entry = com.selmeren.client.nio.cmd.SRoundResult.Entry;

	/// <summary>
	/// The Class BasicWinCategoryEntry.
	/// </summary>
	/// <seealso cref= com.selmeren.client.content.screens.main.game.gameresult.view.AbstractMultiEntry </seealso>
	public class BasicWinCategoryEntry : AbstractMultiEntry {

		/// <summary>
		/// The pot panel.
		/// </summary>
		[SerializeField]
		private Transform potPanel;

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		public BasicWinCategoryEntry() {
		}

		/// <summary>
		/// Gets win category entry.
		/// 
		/// @param money       the money
		/// @param entries     the entries
		/// @param placeLabel  the place
		/// @param placeIcon   the indicator sprite
		/// @param gameResults the game results
		/// @return the win category entry
		/// </summary>
		public static BasicWinCategoryEntry Create(bool money, List<Entry> entries, string placeLabel,
				Sprite placeIcon, GameResultScreen gameResults) {
			BasicWinCategoryEntry win = Env.GetPrefab2<BasicWinCategoryEntry>("GameResults/WinCategoryEntry");
			// The pot shown is the sum of all listed entries' gainMoney; an empty list shows a pot
			// of 0.
			long pot = 0;

			foreach (Entry entry in entries) {
				// Unlike the single and team entries, this overload passes an extra 195 to the
				// info panel.
				PlayerInfoPanel playerInfo = PlayerInfoPanel.Create(money, entry, 195, gameResults);
				playerInfo.setSize(ResultsPanel.EntrySize.LARGE);
				win.playerInfo.Add(playerInfo);
				playerInfo.transform.SetParent(win.content, false);
				pot += entry.gainMoney;
			}

			PotPanel potPanel = PotPanel.Create(pot, placeLabel);
			// The pot panel goes into the separate serialized potPanel slot, not into the player
			// content.
			potPanel.transform.SetParent(win.potPanel, false);

			return win;
		}
	}
}
