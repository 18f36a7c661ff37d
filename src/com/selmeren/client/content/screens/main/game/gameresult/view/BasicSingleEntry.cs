namespace com.selmeren.client.content.screens.main.game.gameresult.view {
	using com.selmeren.client.nio.cmd;
	using com.selmeren.util.support;
	using Entry = com.selmeren.client.nio.cmd.SRoundResult.Entry;

	/// <summary>
	/// The Class BasicSingleEntry.
	/// </summary>
	/// <seealso cref= com.selmeren.client.content.screens.main.game.gameresult.view.AbstractSingleEntry </seealso>
	public class BasicSingleEntry : AbstractSingleEntry {

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		public BasicSingleEntry() {
		}

		/// <summary>
		/// Gets single entry.
		/// 
		/// @param money        the money
		/// @param entry        the entry
		/// @param place        the place
		/// @param gameResults  the game results
		/// @return the single entry
		/// </summary>
		public static BasicSingleEntry Create(bool money, Entry entry, string place, GameResultScreen gameResults) {
			BasicSingleEntry single = Env.GetPrefab2<BasicSingleEntry>("GameResults/SingleEntry");
			// Name match ignores case, so "Bob" and "bob" both count as the local player and get
			// the highlighted place colour.
			bool mine = StringExtensions.EqualsIgnoreCase(entry.name, Env.GetMe().getName());

			single.textPlace.text = place;
			single.textPlace.color = (mine ? PLACE_FOREGROUND_MINE : PLACE_FOREGROUND);
			// The info panel is parented after creation with worldPositionStays false so it takes
			// the content's layout rather than keeping its own world position.
			single.playerInfo = PlayerInfoPanel.Create(money, entry, gameResults);
			single.playerInfo.transform.SetParent(single.content, false);
			// Single entries are always shown at LARGE size.
			single.playerInfo.setSize(ResultsPanel.EntrySize.LARGE);
			return single;
		}
	}
}
