/*
 * A game-result info panel that also acts as an item listener, so it can be registered where
 * item-change callbacks are delivered and can be sized like other parts of an entry.
 */
using com.selmeren.client.data.list;
using com.selmeren.client.data.player;

namespace com.selmeren.client.content.screens.main.game.gameresult.view
{
    public class PersonalMessagePanel : GameResultScreen.AbstractGameResultsInfoPanel, ItemListener
    {
        readonly BasicPlayer player;

        public PersonalMessagePanel(BasicPlayer player) : base()
        {
        }

        public void removeNotify()
        {
        }

        public void itemChanged(Item item)
        {
        }

        public void setSize(ResultsPanel.EntrySize size)
        {
        }
    }
}
