/*
 * Holds one room's server settings and entry limits as public fields, with -1 for the many that
 * are unset. Entry checks compare these limits with the current player from Env.GetMe. The room
 * version is matched against per-build bounds from Env. getBuddies selects buddies on this room's
 * server and port. The settings setter fills the round timing fields from one comma-separated
 * string.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.data.player;
using com.selmeren.client.nio;

namespace com.selmeren.client.data.room
{
	public class Room
	{
		public const string LANG_INTERNATIONAL = "international";
		public int port;
		public string address;
		public string version;
		public string name;
		public string shortName;
		public string lang;
		public string visibleLanguages;
		public int joinPrice;
		public int type;
		public bool visible;
		public bool maintenance;
		public bool deleted;
		public int shoppingTime;
		public int ballSpeed;
		public bool superBingoRound;
		public bool megaBingo;
		public int nextRoundStartTime;
		public int themeId = -1;
		public long jackpot = -1L;
		public long jackpotLimit = -1L;
		public int players = -1;
		public int maxPlayers = -1;
		public long minBalance = -1L;
		public long maxBalance = -1L;
		public int minLevel = -1;
		public int maxLevel = -1;
		public int startTime = -1;

		public Room(int port = -1)
		{
			this.port = port;
		}

		public bool canEnter()
		{
			var mePlayer = Env.GetMe();
			// && binds tighter than ||, so an admin passes this gate whatever the visibility,
			// maintenance or theme flag says.
			if (visible && !maintenance && !Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME) || mePlayer.isAdmin())
			{
				// With the default minLevel of -1, any level passes.
				if (!full() && mePlayer.getLevel() >= minLevel)
				{
					// A maxLevel of 0 or below means there is no upper level limit.
					if (maxLevel <= 0 || mePlayer.getLevel() <= maxLevel)
					{
						if (mePlayer.getBalance() - minBalance >= 0L)
						{
							// Balance plus savings must not exceed maxBalance; 0 or below disables the
							// check. With balance 900, savings 200 and maxBalance 1000 the sum is
							// 1100, so entry is refused.
							if (maxBalance <= 0L || mePlayer.getBalance() + mePlayer.getSavingsBalance() - maxBalance <= 0L)
								return true;
						}
					}
				}
			}

			return false;
		}

		public bool matchVersion()
		{
			return MatchVersion(version);
		}

		public static bool MatchVersion(string roomVersion)
		{
			// When neither bound is configured for this build, every room version is accepted.
			if (!Env.Exists(DefaultKeySet.MIN_ROOM_VERSION_ + Protocol.BUILD_NUMBER) && !Env.Exists(DefaultKeySet.MAX_ROOM_VERSION_ + Protocol.BUILD_NUMBER))
				return true;

			if (!string.IsNullOrEmpty(roomVersion) && roomVersion.Length >= 4)
			{
				// The last four characters are parsed, e.g. "1.2.0153" gives 153, which must lie
				// inclusively between both bounds; shorter or non-numeric versions fail.
				string substring = roomVersion.Substring(roomVersion.Length - 4, 4);
				int result;
				if (int.TryParse(substring, out result))
				{
					var cond01 = result >= Env.GetInt(DefaultKeySet.MIN_ROOM_VERSION_ + Protocol.BUILD_NUMBER);
					var cond02 = result <= Env.GetInt(DefaultKeySet.MAX_ROOM_VERSION_ + Protocol.BUILD_NUMBER);
					return cond01 && cond02;
				}
			}

			return false;
		}

		public bool full()
		{
			// The room counts as full at maxPlayers, or at 250 when maxPlayers is negative, but
			// this never blocks SVIP players, admins or players of level 1 or below; 250 players,
			// maxPlayers -1 and a level-5 ordinary player gives full.
			return players >= (maxPlayers >= 0 ? maxPlayers : 250) && !Env.GetMe().isSVip() && !Env.GetMe().isAdmin() &&
				   Env.GetMe().getLevel() > 1;
		}

		public bool PlayersLimitReached()
		{
			// The same limit without the player exemptions.
			return players >= (maxPlayers >= 0 ? maxPlayers : 250);
		}

		public List<BasicPlayer> getBuddies()
		{
			LinkedList<BasicPlayer> items = Env.GetBuddiesList().getItems();
			var list = new List<BasicPlayer>();
			foreach (BasicPlayer player in items)
			{
				// The low 16 bits must equal 1, and the buddy must be on the client's game_id and
				// on this room's port.
				if ((player.getBuddyAttributes() & 65535) == 1 && player.getServerId() == Env.GetClient().game_id &&
					player.getPort() == this.port)
					list.Add(player);
			}
			return list;
		}

		public string settings
		{
			set
			{
				if (value != null)
				{
					// The first three fields are required; "30,5,true" leaves megaBingo and
					// nextRoundStartTime unchanged. Convert.ToBoolean accepts only "true" or
					// "false", ignoring case.
					string[] strArray = value.Split(new char[1] {','});
					shoppingTime = Convert.ToInt32(strArray[0]);
					ballSpeed = Convert.ToInt32(strArray[1]);
					superBingoRound = Convert.ToBoolean(strArray[2]);
					if (strArray.Length > 3)
						megaBingo = Convert.ToBoolean(strArray[3]);
					if (strArray.Length > 4)
						nextRoundStartTime = Convert.ToInt32(strArray[4]);
				}
			}
		}
	}
}
