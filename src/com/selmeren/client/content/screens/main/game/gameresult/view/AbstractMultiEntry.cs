/*
 * Base for result rows that hold several player panels. Each of the three entry operations is
 * applied to every panel in the list in insertion order, so an empty list makes them do nothing.
 */
using System.Collections.Generic;

namespace com.selmeren.client.content.screens.main.game.gameresult.view
{
    public abstract class AbstractMultiEntry : AbstractEntry
    {
        /// <summary>
        /// Subclasses fill this list; it is readonly, so the list instance itself is never
        /// replaced.
        /// </summary>
        protected readonly List<PlayerInfoPanel> playerInfo = new List<PlayerInfoPanel>();

        public override void startAnimations(int delay)
        {
            foreach (var i in playerInfo)
            {
                i.startAnimations(delay);
            }
        }

        public override void switchPlayerInfo(GameResultScreen.ResultType type)
        {
            foreach (var i in playerInfo)
            {
                i.switchPlayerInfo(type);
            }
        }

        public override void setVote(string name, bool nextRound)
        {
            foreach (var i in playerInfo)
            {
                i.setVote(name, nextRound);
            }
        }
    }
}
