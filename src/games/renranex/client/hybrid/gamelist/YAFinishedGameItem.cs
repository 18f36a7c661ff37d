/*
 * Wraps one finished-game record in a list item, along with a local id and a delete-allowed flag.
 * Listeners chained through ItemEventMulticaster get itemChanged whenever AllowDelete is set.
 * Helper queries find the local player and the first opponent by comparing names with the current
 * user's name, and they test whether every player scored the same.
 */
using System.Linq;
using com.selmeren.client;
using com.selmeren.client.data.list;
using games.renranex.common.cmd;

namespace games.renranex.client.hybrid.gamelist
{
    public class YAFinishedGameItem : Item
    {
        public YAFinishedGameItem(SYAFinishedGameItem data, int id)
        {
            this.data = data;
            this.id = id;
        }

        public SYAFinishedGameItem data { get; private set; }

        protected internal ItemListener listener;
        private int id;
        private bool allowDelete;

        public bool AllowDelete
        {
            get { return allowDelete; }
            set
            {
                allowDelete = value;
                // Listeners are notified on every set, even when the value does not change.
                fireOnChange();
            }
        }

        public virtual int getId()
        {
            return id;
        }

        public long getRoundId()
        {
            return data.roundId;
        }

        public virtual void addListener(ItemListener l)
        {
            if (l != null)
            {
                // A listener already in the chain is skipped, so it is not notified twice.
                if (listener == null || !ItemEventMulticaster.contains(listener, l))
                {
                    listener = ItemEventMulticaster.add(listener, l);
                }
            }
        }

        public virtual void removeListener(ItemListener l)
        {
            listener = ItemEventMulticaster.remove(listener, l);
        }

        protected internal void fireOnChange()
        {
            // Copying to a local means the null check and the call use the same reference.
            ItemListener l = listener;

            if (l != null)
            {
                l.itemChanged(this);
            }
        }

        /// <summary>
        /// Vrati prveho protivnika.
        /// </summary>
        public YAPlayerItemInList GetFirstOpponent()
        {
            // Players are matched by name only, and the result is null when no other name is
            // present.
            return data.players.FirstOrDefault(t => t.name != Env.GetMe().Name);
        }

        public YAPlayerItemInList GetMe()
        {
            return data.players.FirstOrDefault(t => t.name == Env.GetMe().Name);
        }

        public bool isDraw()
        {
            // Each score is compared with the first player's; an empty or single-player list
            // counts as a draw because All returns true.
            return data.players.All(e => e.score == data.players.First().score);
        }
    }
}
