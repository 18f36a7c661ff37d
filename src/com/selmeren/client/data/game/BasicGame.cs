/*
 * Models one game table as the client sees it: seat assignments, status, creator, score and the
 * table's permission flags. Helpers decide whether the local user may join, watch or auto-join,
 * and how the table sorts and is painted in the lobby. Every setter compares the new value with
 * the current one and calls fireOnChange only on a real change, which notifies the ItemListener
 * chain. setData applies a whole SAddGame message between lockUpdates and unlockUpdates, so
 * listeners get at most one notification for the batch. Player records, strings, colours and the
 * local user come from Env.
 */
using UnityEngine;
using System;

using com.selmeren.util.support;
using com.selmeren.client;
using com.selmeren.client.data.list;
using com.selmeren.client.gui;
using com.selmeren.client.data.player;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.gui.ugui;

using Object = System.Object;
using Color = com.selmeren.util.support.Color;

using UnityEngine.UI;

namespace com.selmeren.client.data.game
{
	public class BasicGame : Item
	{
		/// <summary>
		/// While locked is true, fireOnChange only sets changed instead of notifying; unlockUpdates
		/// then reads changed to decide whether to fire once.
		/// </summary>
		private bool locked = false;
		private bool changed = false;
		/// <summary>
		/// Holds a background sprite name and four colours used to draw a lobby tile. All fields
		/// are readonly, and the instances are cached in the static fields further down.
		/// </summary>
		public class GameTilePaint
		{
			public readonly String background;
			public readonly Color fgTop;
			public readonly Color fgCenter;
			public readonly Color fgCenter2;
			public readonly Color avatarBorder;
			public GameTilePaint(String background, Color fgTop, Color fgCenter, Color fgCenter2, Color avatarBorder)
			{
				this.background = background;
				this.fgTop = fgTop;
				this.fgCenter = fgCenter;
				this.fgCenter2 = fgCenter2;
				this.avatarBorder = avatarBorder;
			}
		}
		/// <summary>
		/// Fixed at construction and returned by getId; setPlayerJoinStatus compares a player's
		/// game id with this value.
		/// </summary>
		protected internal readonly int id;
		/// <summary>
		/// Guards locked, changed and the notify step. C# lock is re-entrant, which unlockUpdates
		/// relies on when it calls fireOnChange while still holding mutex.
		/// </summary>
		protected internal readonly System.Object mutex = new System.Object();
		/// <summary>
		/// Stays -1 until setGsid, usually through setDataImpl, stores another value.
		/// </summary>
		protected internal int gsid = - 1;
		protected internal ItemListener listener;
		protected internal bool rated;
		protected internal bool hasVipOptions;
		protected internal bool noSnoopers;
		protected internal bool vipsOnly;
		protected internal bool superVipsOnly;
		protected internal bool noGuests;
		protected internal bool creatorApproval;
		protected internal bool invitesOnly;
		protected internal bool visibleToAll;
		protected internal bool disablePerks;
		protected internal bool unfriendly;
		protected internal bool queueMode;
		/// <summary>
		/// getStatusStr maps 2, 3 and 4 to the label keys LB_GAME_NOT_STARTED, LB_GAME_FULL and
		/// LB_GAME_STARTED. Snooping, auto-join and tile painting all test for 4.
		/// </summary>
		protected internal int statusId;
		protected internal String score = String.Empty;
		protected internal String creator = String.Empty;
		/// <summary>
		/// One entry per seat, holding a player UID: -1 marks an empty seat, -1234567 a robot, and
		/// 0 or -2 are shown as "(...)". The array length is the table size, so there are no seats
		/// until setMaxPlayers.
		/// </summary>
		protected internal int[] players = new int[0];
		protected internal int typeId;
		protected internal String type;
		protected internal bool practice = false;
		
		public BasicGame(int id)
		{
			this.id = id;
		}
		public virtual int getId()
		{
			return id;
		}
		
		/// <summary>
		/// Ignores null and listeners already in the chain, so each listener is added only once.
		/// </summary>
		public virtual void addListener(ItemListener l)
		{
			if (l != null)
			{
				if (!ItemEventMulticaster.contains(listener, l))
				{
					listener = ItemEventMulticaster.add(listener, l);
				}
			}
		}
		
		/// <summary>
		/// The multicaster unlinks the matching listener wherever it sits in the chain; an unknown
		/// listener leaves the chain as it is.
		/// </summary>
		public virtual void removeListener(ItemListener l)
		{
			listener = ItemEventMulticaster.remove(listener, l);
		}
		
		protected internal void fireOnChange()
		{
			lock(mutex)
			{
				if (!locked)
				{
					// Copies listener into a local before the null check, so the call uses the
					// same reference that was checked. Listeners run on the calling thread while
					// mutex is held.
					var l = listener;
					if (l != null)
					{
						l.itemChanged(this);
					}
				}
				else
				{
					changed = true;
				}
			}
		}
		
		/// <summary>
		/// Заблокировать уведомление слушателей до выполнения unlockUpdates() </summary>
		public virtual void lockUpdates()
		{
			// Calls do not nest: the first unlockUpdates clears the lock. Resetting changed here
			// means only changes made after this call count.
			lock(mutex)
			{
				locked = true;
				changed = false;
			}
		}
		
		/// <summary>
		/// Снять блокировку и отправить уведомления при условии, что что-то поменялось </summary>
		public virtual void unlockUpdates()
		{
			lock(mutex)
			{
				// locked must be cleared before fireOnChange runs; otherwise it would just set
				// changed again and no listener would hear of the batch.
				locked = false;
				if (changed)
				{
					fireOnChange();
				}
				changed = false;
			}
		}
		
		public virtual String getStatusStr()
		{
			// Any code other than 2, 3 or 4 gives an empty string.
			switch (statusId)
			{
				case 2:
					return Env.GetString("LB_GAME_NOT_STARTED");
				case 3:
					return Env.GetString("LB_GAME_FULL");
				case 4:
					return Env.GetString("LB_GAME_STARTED");
				default:
					return String.Empty;
			}
		}
		
		public virtual int getStatusId()
		{
			return statusId;
		}
		
		public virtual void setStatusId(int statusId)
		{
			if (this.statusId != statusId)
			{
				this.statusId = statusId;
				fireOnChange();
			}
		}
		
		public virtual bool isRated()
		{
			return rated;
		}
		
		public virtual void setRated(bool rated)
		{
			if (this.rated != rated)
			{
				this.rated = rated;
				fireOnChange();
			}
		}
		
		public virtual bool isHasVipOptions()
		{
			return hasVipOptions;
		}
		
		public virtual void setHasVipOptions(bool hasVipOptions)
		{
			if (this.hasVipOptions != hasVipOptions)
			{
				this.hasVipOptions = hasVipOptions;
				fireOnChange();
			}
		}
		
		public virtual int getTypeId()
		{
			return typeId;
		}
		
		public virtual void setTypeId(int typeId)
		{
			if (this.typeId != typeId)
			{
				this.typeId = typeId;
				fireOnChange();
			}
		}
		
		public virtual int getMaxPlayers()
		{
			// The table size is the seat array length, not a separate field.
			return players.Length;
		}
		
		public virtual int getMinPlayers()
		{
			return 2;
		}

        public virtual void setMaxPlayers(int size)
        {
            // A new size reallocates the array and marks every seat -1, dropping all current seat
            // assignments. Passing the current size keeps the seats and fires nothing.
            if (players.Length != size)
            {
                players = new int[size];
                for (int i = 0; i < size; i++)
                {
                    players[i] = -1;
                }
                fireOnChange();
            }
        }

        public virtual void setPlayer(String sid)
        {
            // sid has the form "pos:pid:joinStatus". For example, "2:15:1" puts player 15 in seat
            // 2 and sets that player's join status to 1. Fewer than three parts throw on the
            // index, and non-numeric parts throw from Convert.ToInt32.
            String[] sp = sid.Split(':');
            int pos = Convert.ToInt32(sp[0]);
            int pid = Convert.ToInt32(sp[1]);
            int js = Convert.ToInt32(sp[2]);
            // A position outside the seat array is ignored without any change.
            if (pos >= 0 && pos < players.Length)
            {
                bool changed = false;
                if (players[pos] != pid)
                {
                    players[pos] = pid;
                    changed = true;
                }
                // The join status is pushed to the seated player even when the seat itself did not
                // change; that alone fires no change event.
                BasicPlayer player = getPlayer(pos);
                if (player != null)
                {
                    player.setJoinStatus(js);
                }

                if (changed)
                {
                    fireOnChange();
                }
            }
        }

        public virtual void setPlayerJoinStatus(int id, int joinStatus)
        {
            BasicPlayer player = Env.GetPlayer(id);
            // Acts only for a known player whose game id is this table and whose join status
            // actually differs.
            if (player != null && player.getGameId() == this.id && player.getJoinStatus() != joinStatus)
            {
                player.setJoinStatus(joinStatus);
                fireOnChange();
            }
        }
		
	/// <returns> Количество занимаемых игроками мест </returns>
	public virtual int getPlayersCount()
		{
			// Counts robots (-1234567) and positive UIDs only. For example, seats [5, -1,
			// -1234567, 0] give 2, because -1, 0 and -2 are not counted.
			int count = 0;
			foreach (int id in players)
			{
				if (id == -1234567 || id > 0)
				{
					count++;
				}
			}
			return count;
		}
		
		public virtual int getPlayerUID(int pos)
		{
			// A position out of range returns -1, the same value as an empty seat.
			if (pos >= 0 && pos < players.Length)
			{
				return players[pos];
			}
			return -1;
		}
		
		public virtual BasicPlayer getPlayer(int pos)
		{
			if (pos >= 0 && pos < players.Length)
			{
				return Env.GetPlayer(players[pos]);
			}
			return null;
		}
		
		public virtual String getPlayerName(int pos)
		{
			if (pos >= 0 && pos < players.Length)
			{
				int uid = players[pos];
				// Sentinel UIDs map to fixed texts before any player lookup. A positive UID with
				// no loaded player also shows the robot name.
				switch (uid)
				{
					case -1:
						return Env.GetString("LB_EMPTY_PLAYER");

					case 0:
                        return "(...)";

					case -2:
                        return "(...)";

					case -1234567:
                        return DefaultValues.ROBOT_NAME;

					default:
						BasicPlayer player = Env.GetPlayer(players[pos]);
						if (player != null)
						{
							return player.Name;
						}
						return DefaultValues.ROBOT_NAME;
				}
			}
			return Env.GetString("LB_EMPTY_PLAYER");
		}
		
		public virtual int getPlayerPos(int id)
		{
			// Returns the first seat holding id, or -1; searching for -1 finds the first empty
			// seat.
			for (int pos = 0, len = players.Length; pos < len; pos++)
			{
				if (players[pos] == id)
				{
					return pos;
				}
			}
			return - 1;
		}
		
		public virtual bool isRobot(int pos)
		{
			// Has no bounds check, so pos must lie inside the seat array.
			return players[pos] == -1234567;
		}

		public virtual bool isNoSnoopers()
		{
			return noSnoopers;
		}
		
		public virtual void setNoSnoopers(bool noSnoopers)
		{
			if (this.noSnoopers != noSnoopers)
			{
				this.noSnoopers = noSnoopers;
				fireOnChange();
			}
		}

		public virtual bool isVipsOnly()
		{
			return vipsOnly;
		}
		
		public virtual void setVipsOnly(bool vipsOnly)
		{
			if (this.vipsOnly != vipsOnly)
			{
				this.vipsOnly = vipsOnly;
				fireOnChange();
			}
		}

		public virtual bool isSuperVipsOnly()
		{
			return superVipsOnly;
		}
		
		public virtual void setSuperVipsOnly(bool superVipsOnly)
		{
			if (this.superVipsOnly != superVipsOnly)
			{
				this.superVipsOnly = superVipsOnly;
				fireOnChange();
			}
		}

		public virtual bool isNoGuests()
		{
			return noGuests;
		}
		
		public virtual void setNoGuests(bool noGuests)
		{
			if (this.noGuests != noGuests)
			{
				this.noGuests = noGuests;
				fireOnChange();
			}
		}
		
		public virtual bool isCreatorApproval()
		{
			return creatorApproval;
		}
		
		public virtual void setCreatorApproval(bool creatorApproval)
		{
			if (this.creatorApproval != creatorApproval)
			{
				this.creatorApproval = creatorApproval;
				fireOnChange();
			}
		}

		public virtual bool isInvitationOnly()
		{
			return invitesOnly;
		}
		
		public virtual void setInvitesOnly(bool invitesOnly)
		{
			if (this.invitesOnly != invitesOnly)
			{
				this.invitesOnly = invitesOnly;
				fireOnChange();
			}
		}

		public virtual int getGsid()
		{
			return gsid;
		}
		
		public virtual void setGsid(int gsid)
		{
			if (this.gsid != gsid)
			{
				this.gsid = gsid;
				fireOnChange();
			}
		}
		
		public virtual String getType()
		{
			return type != null ? type : "Unknown";
		}

		public virtual String getScore()
		{
			return score;
		}
		
		public virtual void setScore(String score)
		{
			// Uses string equality, so setting the same text again fires nothing.
			if (!this.score.Equals(score))
			{
				this.score = score;
				fireOnChange();
			}
		}
		
		public virtual String getCreator()
		{
			return creator;
		}
		
		public virtual void setCreator(String creator)
		{
			if (!this.creator.Equals(creator))
			{
				this.creator = creator;
				fireOnChange();
			}
		}
		
		public virtual bool hasEmptyPlace()
		{
			// True while fewer seats are counted as occupied than exist; seats holding 0 or -2
			// count as free here.
			return getMaxPlayers() > getPlayersCount();
		}
		
		public virtual bool isVisibleToAll()
		{
			return visibleToAll;
		}
		
		public virtual void setVisibleToAll(bool visibleToAll)
		{
			if (this.visibleToAll != visibleToAll)
			{
				this.visibleToAll = visibleToAll;
				fireOnChange();
			}
		}
		
		public virtual bool isQueueMode()
		{
			return queueMode;
		}

        public void setQueueMode(bool queueMode)
        {
            if (this.queueMode != queueMode)
            {
                this.queueMode = queueMode;
                fireOnChange();
            }
        }
		
		public bool isDisablePerks()
		{
			return disablePerks;
		}

        public void setDisablePerks(bool disablePerks)
        {
            if (this.disablePerks != disablePerks)
            {
                this.disablePerks = disablePerks;
                fireOnChange();
            }
        }
		
		/// <summary>
		/// Используется в диалоге информации о столе </summary>
		/// <returns> Дополнительная информация о столе (например: статус и игроки) </returns>
		public virtual String getGameInfoString()
		{
			return String.Empty;
		}

		/// <summary>
		/// Используется в списке столов </summary>
		/// <returns> Информация о столе для списка </returns>
		public virtual String getLobbyListInfo()
		{
			return getType();
		}
		
		public virtual bool isTeamGame()
		{
			return false;
		}

		public virtual bool isPractice()
		{
			return practice;
		}

		public virtual void setPractice(bool practice)
		{
			// Unlike the other setters, this one does not call fireOnChange.
			this.practice = practice;
		}
		
		public virtual bool isSnoopAllowed()
		{
			// Watching needs all of these: the table is visible to all; no-snoopers is off or the
			// local user is admin or employee; the status is 4; and the client listener's player
			// state is 1.
			return isVisibleToAll() && (!isNoSnoopers() || Env.GetMe().isAdmin() || Env.GetMe().isEmployee()) && getStatusId() == 4 && Env.GetClient().listener.getPlayerState() == 1;
		}

		public virtual bool isJoinAllowed()
		{
			return isJoinAllowed(getMaxPlayers());
		}

		/// <summary>
		/// Используется для записи на игры с неполным количество игроков </summary>
		/// <param name="playerCount"> Сколько игроков хотим видеть в игре </param>
		/// <returns> Разрешено ли присоединиться к игре </returns>
		public virtual bool isJoinAllowed(int playerCount)
		{
			// find becomes true once any of the first playerCount seats is -1. The method returns
			// false at once if the local user sits in one of those seats. If the state,
			// visibility, invite, VIP or guest gates fail, the loop never runs and the result is
			// false. For example, seats [7, -1, 9] with playerCount 2 and local UID 9 give true,
			// because seat 2 is never scanned.
			bool find = false;
			int myuid = Env.GetMe().getId();
			if (Env.GetClient().listener.getPlayerState() == 1 && isVisibleToAll() && ! isInvitationOnly())
			{
				// An admin passes both the super-VIP and the VIP gate.
				if ((!isSuperVipsOnly() || Env.GetMe().isSVip() || Env.GetMe().isAdmin()) && (!isVipsOnly() || Env.GetMe().isVip() || Env.GetMe().isAdmin()))
				{
					if (!isNoGuests() || !Env.GetMe().isGuest())
					{
						for (int i = 0; i < playerCount; i++)
						{
							int uid = getPlayerUID(i);
							find |= uid == - 1;
							if (myuid == uid)
							{
								return false;
							}
						}
					}
				}
			}
			return find;
		}

		/// <summary>
		/// Возможна ли авто-запись на игру </summary>
		/// <returns> true - если да, false - иначе </returns>
		public virtual bool isAutoJoinAllowed(int desiredJoinPrice)
		{
			// Auto-join also needs a status other than 4, no creator approval and no unfriendly
			// mark. The price must match desiredJoinPrice exactly, unless desiredJoinPrice is
			// negative, which accepts any price.
			return getStatusId() != 4 && !isCreatorApproval() && isJoinAllowed() && ! isUnfriendly() && (desiredJoinPrice < 0 || getJoinPrice() == desiredJoinPrice);
		}

		public virtual String getStatFirst()
		{
			return getType();
		}

		public virtual String getStatSecond()
		{
			return String.Empty;
		}

		public virtual String getStatThird()
		{
			return String.Empty;
		}

		public virtual String getPriceText()
		{
			return UIUtils.moneyToString(getJoinPrice(), false);
		}

		public virtual bool contains(String str)
		{
			foreach (int id in players)
			{
				BasicPlayer player = Env.GetPlayer(id);
				// Only the player name is lowercased, so str must already be lowercase for a
				// case-insensitive match.
				if (player != null && player.Name.ToLower().Contains(str))
				{
					return true;
				}
			}
			return false;
		}
		
		public virtual Sprite getGameIcon()
		{
			return null;
		}
		public virtual void applyGameIcon(Image icon)
		{
		}

		/// <summary>
		/// Заполняет изображение для отображения создателя </summary>
		/// <param name="avatar"> Изображение для заполнения </param>
		public virtual void applyCreatorIcon(AvatarImageSquare avatar)
		{
			Env.GetClient().ApplyAvatar(avatar, getCreator(), -1);
		}

		/// <summary>
		/// Возвращает уровень создателя стола </summary>
		/// <returns> Уровень создателя или пустая строка </returns>
		public virtual String getCreatorLevel()
		{
			// Looks the creator up by the stored creator name.
			BasicPlayer player = Env.GetPlayer(getCreator());
			if (player != null)
			{
				return Convert.ToString(player.getLevel());
			}
			return String.Empty;
		}

		/// <summary>
		/// Возвращает сумму затраты на игру </summary>
		/// <returns> Сумма взноса </returns>
		public virtual int getJoinPrice()
		{
			return 0;
		}

		public virtual int compare(BasicGame game)
		{
			// Orders tables by status, then join price, then free seats, then creator name. Among
			// tables that both have free seats, fewer free seats sort first: 1 against 3 gives -2.
			// A full table sorts after one with free seats: 0 against 2 gives 1.
			int r = getStatusId() - game.getStatusId();
			if (r == 0)
			{
				r = getJoinPrice() - game.getJoinPrice();
				if (r == 0)
				{
					int desired1 = getMaxPlayers() - getPlayersCount();
					int desired2 = game.getMaxPlayers() - game.getPlayersCount();
					if (desired1 == desired2)
					{
						return getCreator().CompareTo(game.getCreator());
					}
					else if (desired1 != 0 && desired2 != 0)
					{
						return desired1 - desired2;
					}
					else
					{
						return desired1 != 0 ? - 1 : 1;
					}
				}
				return r;
			}
			return r;
		}

		protected internal virtual GameTilePaint getGameTilePaintStarted()
		{
			// The cache is static, so all BasicGame instances and subclasses share it; its colours
			// are read from Env once, at first use.
			if (gameTilePaintStarted == null)
			{
				gameTilePaintStarted = new GameTilePaint("game_tile_background_started", Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_TOP_FOREGROUND), Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_CENTER_FOREGROUND), Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_CENTER_FOREGROUND_2), Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_AVATAR_BORDER));
			}
			return gameTilePaintStarted;
		}

		protected internal static GameTilePaint gameTilePaintStarted;

		protected internal virtual GameTilePaint getGameTilePaintNotStarted()
		{
			if (gameTilePaintNotStarted == null)
			{
				gameTilePaintNotStarted = new GameTilePaint("game_tile_background_notstarted", Env.GetColor(DefaultKeySet.CL_GAME_TILE_NOTSTARTED_TOP_FOREGROUND), Env.GetColor(DefaultKeySet.CL_GAME_TILE_NOTSTARTED_CENTER_FOREGROUND), Env.GetColor(DefaultKeySet.CL_GAME_TILE_NOTSTARTED_CENTER_FOREGROUND_2), Env.GetColor(DefaultKeySet.CL_GAME_TILE_NOTSTARTED_AVATAR_BORDER));
			}
			return gameTilePaintNotStarted;
		}

		protected internal static GameTilePaint gameTilePaintNotStarted;

		protected internal virtual GameTilePaint getGameTilePaintOpen()
		{
			if (gameTilePaintOpen == null)
			{
				gameTilePaintOpen = new GameTilePaint("game_tile_background_open", Env.GetColor(DefaultKeySet.CL_GAME_TILE_OPEN_TOP_FOREGROUND), Env.GetColor(DefaultKeySet.CL_GAME_TILE_OPEN_CENTER_FOREGROUND), Env.GetColor(DefaultKeySet.CL_GAME_TILE_OPEN_CENTER_FOREGROUND_2), Env.GetColor(DefaultKeySet.CL_GAME_TILE_OPEN_AVATAR_BORDER));
			}
			return gameTilePaintOpen;
		}

		protected internal static GameTilePaint gameTilePaintOpen;

		protected internal virtual GameTilePaint getGameTilePaintOpenLastChance()
		{
			if (gameTilePaintOpenLastChance == null)
			{
				gameTilePaintOpenLastChance = new GameTilePaint("game_tile_background_openlastchance", Env.GetColor(DefaultKeySet.CL_GAME_TILE_OPENLASTCHANCE_TOP_FOREGROUND), Env.GetColor(DefaultKeySet.CL_GAME_TILE_OPENLASTCHANCE_CENTER_FOREGROUND), Env.GetColor(DefaultKeySet.CL_GAME_TILE_OPENLASTCHANCE_CENTER_FOREGROUND_2), Env.GetColor(DefaultKeySet.CL_GAME_TILE_OPENLASTCHANCE_AVATAR_BORDER));
			}
			return gameTilePaintOpenLastChance;
		}

		protected internal static GameTilePaint gameTilePaintOpenLastChance;

		/// <returns> Вернуть обрамление в зависимости от количества игроков и состояния стола </returns>
		public virtual GameTilePaint getGameTilePaint()
		{
			// Only the started and open paints are chosen here. A table with status 4 that the
			// local user may still join gets the open paint.
			if (getStatusId() == 4 && isJoinAllowed() == false)
			{
				return getGameTilePaintStarted();
			}
			return getGameTilePaintOpen();
		}

		/// <summary>
		/// Размер банка для текущего количества занятых мест </summary>
		public long getPot()
		{
			// Counts every seat index below Env.MAX_COUNT_PLAYERS whose UID is not -1. Indices
			// past the seat array read as -1 and are skipped. Unlike getPlayersCount, this counts
			// seats holding 0 or -2.
			int pl = 0;
			for (int i = 0; i < com.selmeren.client.Env.MAX_COUNT_PLAYERS; i ++)
			{
				int pid = getPlayerUID(i);
				if (pid == -1)
				{
					continue;
				}
				pl ++;
			}
			return getPotFor(pl);
		}

		/// <summary>
		/// Размер банка для заданного количества игроков (взнос и комиссия каждого) </summary>
		public long getPotFor(int playersNumber)
		{
			// Each player's stake is the join price plus the fee the current transaction dialog
			// computes for that price. For example, price 100 and fee 5 with 3 players give 315.
			// The product is computed in int and widened to long only on return.
			return (getJoinPrice() + Env.GetClient().getCurrentTransactionDialog().getTotalFee(getJoinPrice())) * playersNumber;
		}

		public bool isUnfriendly()
		{
			return unfriendly;
		}
		
		public void markAsUnfriendly()
		{
			// A one-way flag: nothing shown clears it, and setting it fires no change event.
			unfriendly = true;
		}

		protected float startTime;

		public void started()
		{
			// Until started() runs, startTime is 0, so getDuration counts from the start of
			// Unity's Time.time. The result is truncated to whole seconds by the int cast.
			startTime = Time.time;
		}

		public int getDuration()
		{    
			// Time.time is in seconds, so the difference is the duration in seconds.
			return (int)(Time.time - startTime);
		}

		public virtual String getTypeForTracker()
		{
			return "NORMAL";
		}

		public bool ableToStart()
		{
			// A team table can start when it is full, when the minimum is 1, or when exactly half
			// its seats are filled with the same number of known players on even and odd seats.
			// With 4 seats, players in seats 0 and 1 give 1 and 1, so true; players in seats 0 and
			// 2 give 2 and 0, so false.
			if (isTeamGame())
			{
				if (getMinPlayers() == 1 || getPlayersCount() == getMaxPlayers())
				{
					return true;
				}
				if (getPlayersCount() == getMaxPlayers() / 2)
				{ // draw condition
					int pairA = 0;
					int pairB = 0;
					for (int i = 0; i < players.Length; i++)
					{
						BasicPlayer player = Env.GetPlayer(players[i]);
						if (player != null)
						{
							if (i % 2 == 0)
							{
								pairA++;
							}
							else
							{
								pairB++;
							}
						}
					}
					return pairA == pairB;
				}
				return false;
			}
			// Any other table needs at least getMinPlayers counted players.
			return getPlayersCount() >= getMinPlayers();
		}

		public virtual void joinToQueueGame()
		{
			// The queue request sends 4 as the seat count for team games, and the table size
			// otherwise.
			Env.GetClient().addMsg(new CEnqueue(getTypeId(), getJoinPrice(), (isTeamGame() ? 4 : getMaxPlayers())));
		}

        public void setData(SAddGame m)
        {
            // The finally block runs unlockUpdates even if a setter or setPlayer throws. The table
            // never stays locked, and changes made before the failure still fire once.
            lockUpdates();
            try
            {
                setDataImpl(m);
            }
            finally
            {
                unlockUpdates();
            }
        }

        protected virtual void setDataImpl(SAddGame m)
        {
            setGsid(Convert.ToInt32(m.gsid));
            setStatusId(m.status);
            setCreator(m.creator);
            // setMaxPlayers must run before the seat loop: a size change wipes all seats, and
            // setPlayer ignores positions outside the array.
            setMaxPlayers(m.maxPlayers);
            setTypeId(m.ruleVariant);
            // settings is a bit field: bit 0 visible to all, 1 queue mode, 2 rated, 3 VIP options,
            // 4 no snoopers, 5 VIPs only, 6 super VIPs only, 7 no guests, 8 creator approval, 9
            // invites only, 10 perks disabled.
            setRated((m.settings & (1 << 2)) != 0);
            setHasVipOptions((m.settings & (1 << 3)) != 0);
            setNoSnoopers((m.settings & (1 << 4)) != 0);
            setVipsOnly((m.settings & (1 << 5)) != 0);
            setSuperVipsOnly((m.settings & (1 << 6)) != 0);
            setNoGuests((m.settings & (1 << 7)) != 0);
            setCreatorApproval((m.settings & (1 << 8)) != 0);
            setInvitesOnly((m.settings & (1 << 9)) != 0);
            setDisablePerks((m.settings & (1 << 10)) != 0);
            setVisibleToAll((m.settings & (1 << 0)) != 0);
            setQueueMode((m.settings & (1 << 1)) != 0);
            // A null or empty player list leaves the seats as they were, or all -1 after a resize.
            if (m.players != null && m.players.Length > 0)
            {
                foreach (String sid in m.players)
                {
                    setPlayer(sid);
                }
            }
        }
	}

}
