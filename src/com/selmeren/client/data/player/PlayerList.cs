/*
 * Keeps players in two indexes under the shared mutex: the inherited itemsById, keyed by id, and
 * playersByName, keyed by lowercased name. add, remove and clear update both indexes inside the
 * lock. They then notify the item listener for each affected player and the list listener once,
 * outside the lock. Listeners registered on the list are also attached to every current player.
 * The buddy queries read getBuddyAttributes and build a fresh list while holding the lock.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.data.list;
using com.selmeren.util.support;

namespace com.selmeren.client.data.player
{
	public class PlayerList<Player> : ItemsList<Player> where Player : BasicPlayer
	{
		/// <summary>
		/// Keys are lowercased names, and every lookup lowercases its argument too, so "Bob" and
		/// "bob" resolve to the same player; entries must stay in step with itemsById.
		/// </summary>
		private readonly Dictionary<string, Player> playersByName;

		public PlayerList()
		{
			playersByName = new Dictionary<string, Player>(10);
		}

		public override void addListener(ItemListener l)
		{
            if(l != null) {
			    // The contains check keeps one listener from being added to the multicaster twice.
			    if (listener == null || !ItemEventMulticaster.contains(listener, l))
				    listener = ItemEventMulticaster.add(listener, l);
			}
			lock (mutex)
			{
				// The new listener is also attached to each player already in the list, so it
				// hears per-player events as well.
				foreach (BasicPlayer player in playersByName.Values)
					player.addListener(l);
			}
		}

		public override void removeListener(ItemListener l)
		{
			if (listener != null)
				listener = ItemEventMulticaster.remove(listener, l);
			lock (mutex)
			{
				foreach (BasicPlayer player in playersByName.Values)
					player.removeListener(l);
			}
		}

		public override void clear(bool removeListener)
		{

			LinkedList<Player> chgItems;
			lock (mutex)
			{
				// The players are copied before both indexes are cleared, so the notifications
				// fired after the lock is released can still name every removed player.
				chgItems = new LinkedList<Player>(playersByName.Values);
				itemsById.Clear();
				playersByName.Clear();
			}
			if (listener != null)
				foreach (var item in chgItems)
					listener.itemChanged(item);

			if (listListener != null)
				listListener.listChanged(this);

			// The multicaster is dropped only after the notifications, so existing listeners still
			// see the clear.
			if (removeListener)
				listener = null;
		}

		public override void add(Player player)
		{
			lock (mutex)
			{
				// Indexer assignment overwrites an existing entry with the same id or name instead
				// of throwing.
				itemsById[new VKey<int>(player.getId())] = player;
				playersByName[player.Name.ToLower()] = player;
				// The player gets the list's current multicaster, so its own events reach the same
				// listeners.
				player.addListener(listener);
			}
			if (listener != null)
				listener.itemChanged(player);

			if (listListener != null)
				listListener.listChanged(this);
		}

		public virtual BasicPlayer get(string name)
		{
			lock (mutex)
			{
				// A null name gives null; otherwise the lowercased lookup gives the player or
				// null.
				return name != null ? playersByName.ContainsKey(name.ToLower()) ? playersByName[name.ToLower()] : null : null;
			}
		}

		public override Item remove(int id)
		{
			BasicPlayer ret;
			lock (mutex)
			{
				var key = new VKey<int>(id);
				ret = (BasicPlayer) itemsById.Get(key);
				itemsById.RemoveSafe(key);
				// The name key is derived from the removed player's current name.
				if (ret != null)
					playersByName.RemoveSafe(ret.Name.ToLower());
			}
			if (listener != null)
				listener.itemChanged(ret);

			if (listListener != null)
				listListener.listChanged(this);

			return ret;
		}

		public virtual BasicPlayer remove(string name)
		{
			BasicPlayer ret;
			lock (mutex)
			{
				ret = playersByName.ContainsKey(name.ToLower()) ? playersByName[name.ToLower()] : null;
				playersByName.RemoveSafe(name.ToLower());
				if (ret != null)
					itemsById.RemoveSafe(new VKey<int>(ret.getId()));
			}

			if (listener != null)
				listener.itemChanged(ret);

			if (listListener != null)
				listListener.listChanged(this);

			return ret;
		}

		public virtual LinkedList<string> getNames()
		{
			lock (mutex)
			{
				var ret = new LinkedList<string>();
				// Names come back in their stored case, in itemsById enumeration order.
				foreach (BasicPlayer plr in itemsById.Values)
					ret.AddLast(plr.Name);
				return ret;
			}
		}

		public virtual LinkedList<Player> getReceivedRequests()
		{
			lock (mutex)
			{
				var ret = new LinkedList<Player>();
				foreach (Player player in itemsById.Values)
				{
					int buddyAttributes = player.getBuddyAttributes();
					// Only exact values 2 or 8 match; any other bit set excludes the player.
					if (buddyAttributes == 2 || buddyAttributes == 8)
						ret.AddLast(player);
				}
				return ret;
			}
		}

		public virtual LinkedList<Player> getSentRequests()
		{
			lock (mutex)
			{
				var ret = new LinkedList<Player>();
				foreach (Player player in itemsById.Values)
				{
					int buddyAttributes = player.getBuddyAttributes();
					// The player needs bit 131072 set plus at least one bit of mask 10; 131072
					// alone fails, 131074 passes.
					if ((buddyAttributes & 131072) == 131072 && (buddyAttributes & 10) != 0)
						ret.AddLast(player);
				}
				return ret;
			}
		}

		public virtual LinkedList<Player> getNewBuddies()
		{
			lock (mutex)
			{
				var ret = new LinkedList<Player>();
				foreach (Player player in itemsById.Values)
				{
					int buddyAttributes = player.getBuddyAttributes();
					// An exact comparison, so any extra bit excludes the player.
					if (buddyAttributes == 196609)
						ret.AddLast(player);
				}
				return ret;
			}
		}

		public virtual LinkedList<Player> getInvalidBuddies()
		{
			lock (mutex)
			{
				var ret = new LinkedList<Player>();
				foreach (Player player in itemsById.Values)
				{
					int buddyAttributes = player.getBuddyAttributes();
					if (buddyAttributes == 131072)
						ret.AddLast(player);
				}
				return ret;
			}
		}

		public virtual int getNumOfBuddies()
		{
			lock (mutex)
			{
				int ret = 0;
				foreach (Player player in itemsById.Values)
				{
					// Counts players with bit 131072 set or attributes exactly 1; 196609 counts
					// through the first test and 1 through the second.
					if ((player.getBuddyAttributes() & 131072) == 131072 || player.getBuddyAttributes() == 1)
						++ret;
				}
				return ret;
			}
		}

		public virtual string findIgnoreCaseStartsWith(string prefix)
		{
			// Returns the stored-case name of the first lowercase key with this prefix, in
			// dictionary enumeration order, which is not alphabetical.
			prefix = prefix.ToLower();
			lock (mutex)
			{
				foreach (string key in playersByName.Keys)
				{
					if (key.StartsWith(prefix))
					{
						Player plr = playersByName[key];
						return plr.getName();
					}
				}
			}
			return null;
		}

		public virtual void updateName(Player player, string newName)
		{
			lock (mutex)
			{
				// The old key has to go before the rename, because it is derived from the name;
				// the player is then reindexed under the new name.
				playersByName.RemoveSafe(player.Name.ToLower());
				player.Name = newName;
				playersByName[newName.ToLower()] = player;
			}
		}

		public virtual void clearRecentlyUnlockedAchievs()
		{
			lock (mutex)
			{
				foreach (Player player in itemsById.Values)
					player.getRecentlyUnlockedAchievs().Clear();
			}
		}

		public void changeUserId(int userId, int userIdNew)
		{
			lock (mutex)
			{
				Player player = itemsById.Get(userId);
				itemsById.RemoveSafe(userId);
				if (player != null)
				{
					// The player's own id is changed too, so a later remove by its id finds the
					// new key.
					player.setId(userIdNew);
					itemsById.Add(userIdNew, player);
				}
			}
		}

		public void changeUserName(int userId, string nameNew)
		{
			Player player;

			lock (mutex)
			{
				player = itemsById.Get(userId);
				if (player != null)
				{
					playersByName.RemoveSafe(player.getName().ToLower());
					// Dictionary.Add throws ArgumentException if another player already holds the
					// new lowercased name; the player's name is set outside the lock after
					// reindexing.
					playersByName.Add(nameNew.ToLower(), player);
				}
			}

			if (player != null)
				player.setName(nameNew);
		}

		public List<Player> getPlayers()
		{
			// A copy made under the lock, so later changes do not show in it.
			lock (mutex)
			{
				return new List<Player>(playersByName.Values);
			}
		}
	}
}
