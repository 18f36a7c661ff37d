namespace com.selmeren.client.content.screens.main.game.gameresult.view {
	using System.Collections.Generic;
	using com.selmeren.client.nio.cmd;
	using com.selmeren.util.support;

	/// <summary>
	/// The Class BasicTeamEntry.
	/// </summary>
	/// <seealso cref= com.selmeren.client.content.screens.main.game.gameresult.view.AbstractMultiEntry </seealso>
	public class BasicTeamEntry : AbstractMultiEntry {

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		public BasicTeamEntry() {
		}

		/// <summary>
		/// Gets team entry.
		/// 
		/// @param money       the money
		/// @param entries     the entries
		/// @param place       the place
		/// @param gameResults the game results
		/// @return the team entry
		/// </summary>
		public static BasicTeamEntry Create(bool money, List<SRoundResult.Entry> entries, string place, GameResultScreen gameResults) {
			BasicTeamEntry team = Env.GetPrefab2<BasicTeamEntry>("GameResults/TeamEntry");
			// The whole team is highlighted if any one member matches the local player's name,
			// ignoring case.
			bool iAmInTeam = false;
			foreach (SRoundResult.Entry entry in entries) {
				if (entry.name.EqualsIgnoreCase(Env.GetMe().getName())) {
					iAmInTeam = true;
					break;
				}
			}

			team.textPlace.text = place;
			team.textPlace.color = (iAmInTeam ? PLACE_FOREGROUND_MINE : PLACE_FOREGROUND);
			foreach (SRoundResult.Entry entry in entries) {
				PlayerInfoPanel playerInfo = PlayerInfoPanel.Create(money, entry, gameResults);
				playerInfo.setSize(ResultsPanel.EntrySize.LARGE);
				team.playerInfo.Add(playerInfo);
				// Every member's panel gets the highlighted background when the local player is in
				// the team, not only the local player's own panel.
				if (iAmInTeam) {
					playerInfo.SetBackground(PlayerInfoPanel.MY_BG);
				}
				playerInfo.transform.SetParent(team.content, false);
			}

			return team;
		}
	}
}
