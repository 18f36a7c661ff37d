/*
 * Base for result rows that hold exactly one player panel. Each entry operation is passed straight
 * to that panel, so a subclass must assign it before any of them is called.
 */
namespace com.selmeren.client.content.screens.main.game.gameresult.view
{
    public abstract class AbstractSingleEntry : AbstractEntry
    {
        protected PlayerInfoPanel playerInfo;

        public override void startAnimations(int delay)
        {
            playerInfo.startAnimations(delay);
        }

        public override void switchPlayerInfo(GameResultScreen.ResultType type)
        {
            playerInfo.switchPlayerInfo(type);
        }

        public override void setVote(string name, bool nextRound)
        {
            playerInfo.setVote(name, nextRound);
        }
    }
}
