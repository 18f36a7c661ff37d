/*
 * Builds a single-panel result row from a prefab. Its one player panel gets a 250-wide info area
 * and the large entry size, and is placed inside the row's content area.
 */
using com.selmeren.client.data;

namespace com.selmeren.client.content.screens.main.game.gameresult.view
{
    public class PersonalEntryNoWinning : AbstractSingleEntry
    {
        public PersonalEntryNoWinning() : base()
        {
        }

        public static PersonalEntryNoWinning Create(bool money, nio.cmd.SRoundResult.Entry e, GameResultScreen gameResults)
        {
            var panel = Env.GetPrefab2<PersonalEntryNoWinning>("GameResults/PersonalEntryNoWinning");

            panel.playerInfo = PlayerInfoPanel.Create(money, e, 250, gameResults);
            panel.playerInfo.setSize(ResultsPanel.EntrySize.LARGE);
            // Passing false keeps the panel's local layout rather than its world position.
            panel.playerInfo.transform.SetParent(panel.content, false);

            return panel;
        }
    }
}
