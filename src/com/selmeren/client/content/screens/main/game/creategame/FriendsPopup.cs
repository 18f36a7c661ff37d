/*
 * Presenter for the friends popup. Show refills the view with buddies whose attributes mark them
 * as friends and who resolve to a known player. JoinGame sends a join for a chosen game, and
 * CreateGame asks the client listener for a create-game message; both hide the view and record
 * tracking.
 */
using com.selmeren.client.content.screens.main.game.creategame.view;
using com.selmeren.client.list;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.data.tracking;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.data.player;
using System.Collections.Generic;
using com.selmeren.util.support;

namespace com.selmeren.client.content.screens.main.game.creategame
{
    public class FriendsPopup{
        public FriendsPopupView view;

        public FriendsPopup(){
            this.view = FriendsPopupView.Create(this);
        }

        public void Show(){
            this.view.Clear();
            LinkedList<BasicPlayer> items = Env.GetBuddiesList().getItems();
            for (int i = 0; i < items.Count; i++)
            {
                BasicPlayer item = items.Get<BasicPlayer>(i);
                // The mask keeps the low 16 bits and only an exact 1 passes: 0x10001 passes, 0x3
                // does not.
                if ((item.getBuddyAttributes() & 65535) == 1)
                {
                    // The buddy entry is replaced by the player record from Env, and buddies
                    // without such a record are skipped.
                    item = Env.GetPlayer(item.getId());
                    if (item != null)
                    {
                        this.view.AddFriend(item);
                    }
                }
            }
            this.view.Show();
        }

        public void JoinGame(int gameId){
                 // Queues CJoin with 920 and the game id. Tracking is recorded only if the game is
                 // known locally.
                 Env.GetClient().addMsg(new CJoin(920,gameId,-1));
            this.view.Hide();
            var game = Env.GetGame(gameId);
            if (game != null)
                Tracker.createRound(game.getJoinPrice(), "LOBBY_FRIEND_JOIN", game.getTypeForTracker(), game.isTeamGame(), -1);
        }

        public void CreateGame(){
            // Clears the invited list and sets the challenge-dialog flag before the listener
            // builds and queues the create message.
            Env.GetClient().listener.invitedPlayers = null;
            Env.GetClient().listener.initChallengeDialog = true;
            Env.GetClient().addMsg(Env.GetClient().listener.getCreateGameMsg());
            this.view.Hide();
            Tracker.friends("CREATE");
        }
    }
}
