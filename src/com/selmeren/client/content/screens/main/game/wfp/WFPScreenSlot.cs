using com.selmeren.client.content.screens.main.game.wfp.view;
using com.selmeren.client.data.game;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client.content.screens.main.game.wfp
{
    /// <summary>
    /// One seat of the game being set up: the full view with the seated player, or the empty view
    /// waiting for one. The creator may kick a player or switch seats in a team game; a seated
    /// player may move to an empty seat.
    /// </summary>
    public class WFPScreenSlot
    {
        private readonly RectTransformPanel container;
        private readonly WFPScreenFullSlotView fullView;
        private readonly WFPScreenEmptySlotView emptyView;

        private BasicPlayer player;
        private bool team;
        private int index;

        public WFPScreenSlot()
        {
            container = GameObjectUtils.CreateWithComponent<RectTransformPanel>("WFPScreenSlot");
            fullView = WFPScreenFullSlotView.Create(this);
            emptyView = WFPScreenEmptySlotView.Create(this);
            fullView.transform.SetParent(container.transform, false);
            emptyView.transform.SetParent(container.transform, false);
            fullView.Hide();
            emptyView.Show();
        }

        public RectTransformPanel GetView()
        {
            return container;
        }

        /// <summary>
        /// Shows the seat at the index with its player, or empty for null.
        /// </summary>
        public void Init(BasicPlayer player, bool team, int index)
        {
            this.player = player;
            this.team = team;
            this.index = index;
            if (player != null)
            {
                fullView.SetPlayer(player);
                bool creator = IsMeCreator();
                bool me = player.getName().EqualsIgnoreCase(Env.GetMe().getName());
                fullView.SetKickEnabled(creator && !me);
                fullView.SetSwitchEnabled(creator && team);
                emptyView.Hide();
                fullView.Show();
            }
            else
            {
                fullView.Hide();
                emptyView.Show();
            }
        }

        /// <summary>
        /// An empty seat of a team game offers a seated player to move there.
        /// </summary>
        public bool ShowSwitchPlaceButton()
        {
            return player == null && team && Env.GetMyGame() != null && Env.GetMe().getGameId() == Env.GetMyGame().getId();
        }

        /// <summary>
        /// Moves me to this empty seat.
        /// </summary>
        public void SwitchPlace()
        {
            if (player == null)
            {
                Env.GetClient().addMsg(new Msg.Int(Protocol.C_SWITCH_POS, index));
            }
        }

        /// <summary>
        /// The creator puts the player of this seat out of the game.
        /// </summary>
        public void Kick()
        {
            if (player != null && IsMeCreator())
            {
                Env.GetClient().addMsg(new Msg.Int(Protocol.C_KICK_OUT, player.getId()));
            }
        }

        /// <summary>
        /// The creator moves the player of this seat to the other team: the seats of a team game
        /// alternate between the teams, so the player swaps with the next seat.
        /// </summary>
        public void SwitchPlayer()
        {
            BasicGame game = Env.GetMyGame();
            if (player != null && IsMeCreator() && game != null)
            {
                Env.GetClient().addMsg(new CSwitchPlayers(index, (index + 1) % game.getMaxPlayers()));
            }
        }

        private bool IsMeCreator()
        {
            BasicGame game = Env.GetMyGame();
            return game != null && game.getCreator() != null && game.getCreator().EqualsIgnoreCase(Env.GetMe().getName());
        }
    }
}
