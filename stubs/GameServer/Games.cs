// Part of the game's server stand-in (no counterpart in the game): what a session does after the
// login: the player's data, balance and statistics, the lobby of the game of its port, and the
// bingo tournaments (the dice table is in DiceTable.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using com.selmeren.bingotournament.client.data;
using com.selmeren.bingotournament.client.nio;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

namespace GameServer
{
	public partial class Session
	{
		private static readonly FieldInfo versionField = typeof(Msg).GetField("version", BindingFlags.NonPublic | BindingFlags.Instance);
		private BingoRound round;

		/// The message's layout version (the readers of some messages read by it).
		public static T Versioned<T>(T m, int version) where T : Msg
		{
			versionField.SetValue(m, (sbyte) version);
			return m;
		}

		private static readonly Dictionary<int, int> playing = new Dictionary<int, int>();

		/// The player as the room knows it; game is the table the player sits at, -1 for none.
		private void SendMe()
		{
			Send(Player());
		}

		private SAddPlayer Player()
		{
			return Player(Account, Protocol.STATUS_FREE, -1);
		}

		/// An account as the room knows it (S_ADD_PLAYER), in that status at that game.
		public static SAddPlayer Player(Account a, int status, int game)
		{
			return Versioned(new SAddPlayer(a.Id, status, a.Name, 0, a.Balance, false)
			{
				icon = "", guest = a.Guest, game = game, exp = a.Experience, personalStatusMsg = a.StatusMsg, showcase = "",
				avatarVersion = 0, energy = 0, gems = 0, tokens = 0,
			}, 2);
		}

		/// The loaded sessions; those of a game's room know each other as its players (the chat
		/// shows the lobby lines of the room's players only).
		private static readonly List<Session> loadedSessions = new List<Session>();

		/// The sessions of the room's other players (another account, the same game).
		private List<Session> RoomOthers()
		{
			lock (loadedSessions)
				return loadedSessions.FindAll(s => s != this && s.GameId == GameId && s.LocalPort == LocalPort && s.Account != null && s.Account.Id != Account.Id);
		}

		/// The newcomer takes the room's players (S_ADD_PLAYER) and they take the newcomer.
		private void EnterRoom()
		{
			foreach (Session s in RoomOthers())
			{
				Send(s.Player());
				s.Send(Player());
			}
			lock (loadedSessions)
				loadedSessions.Add(this);
		}

		/// The room's other players are told that the player left (S_REMOVE_PLAYER).
		private void LeaveRoom()
		{
			lock (loadedSessions)
				loadedSessions.Remove(this);
			if (Account != null)
				foreach (Session s in RoomOthers())
					s.Send(new Msg.Int((short) Protocol.S_REMOVE_PLAYER, Account.Id));
		}

		/// The players of each game's room (the sessions that have loaded on its port).
		private static readonly Dictionary<int, int> inRoom = new Dictionary<int, int>();

		/// The room list (S_UPDATE_ROOM_LIST, the whole list): the rooms of the session's game
		/// (DiceRooms.cs), keyed by their ports, written in the order that SUpdateRoomList's reader
		/// takes (version 4: a room without a maxBalance can't be entered).
		private void SendRoomList()
		{
			List<RoomInfo> rooms = Rooms();
			lock (inRoom)
				foreach (RoomInfo r in rooms)
					r.Players = (short) (inRoom.TryGetValue(r.Port, out int n) ? n : 0);
			Action<BinaryWriter, Func<RoomInfo, bool>, Action<BinaryWriter, RoomInfo>> each = (w, has, value) =>
			{
				List<RoomInfo> some = rooms.FindAll(r => has(r));
				w.Write(some.Count);
				foreach (RoomInfo r in some)
				{
					w.Write((short) r.Port);
					value(w, r);
				}
			};
			Func<RoomInfo, bool> all = r => true;
			Action<BinaryWriter> none = w => w.Write(-1);
			Send(Versioned(new RawMsg((short) Protocol.S_UPDATE_ROOM_LIST, w =>
			{
				each(w, all, (v, r) => Msg.writeStringASCII(v, Program.Host));       // address
				each(w, all, (v, r) => v.Write((sbyte) GameId));                     // gameId
				each(w, all, (v, r) => Msg.writeStringASCII(v, "1"));                // serverVersion
				each(w, all, (v, r) => Msg.writeString(v, r.Name));                  // name
				each(w, all, (v, r) => Msg.writeString(v, r.Name));                  // shortName
				each(w, all, (v, r) => Msg.writeStringASCII(v, "en"));               // lang
				none(w);                                                             // themeId
				each(w, r => r.JoinPrice >= 0, (v, r) => v.Write(r.JoinPrice));      // joinPrice
				each(w, r => r.Type >= 0, (v, r) => v.Write(r.Type));                // type
				each(w, r => r.Jackpot >= 0, (v, r) => v.Write(r.Jackpot));          // jackpot
				each(w, r => r.JackpotLimit >= 0, (v, r) => v.Write(r.JackpotLimit));// jackpotLimit
				each(w, all, (v, r) => v.Write(r.Players));                          // players
				each(w, all, (v, r) => Msg.writeBoolean(v, true));                   // visible
				each(w, all, (v, r) => Msg.writeBoolean(v, false));                  // maintenance
				none(w);                                                             // deleted
				Msg.writeBoolean(w, true);                                           // full
				none(w);                                                             // maxPlayers
				none(w);                                                             // startTime
				each(w, r => r.Settings != null, (v, r) => Msg.writeString(v, r.Settings)); // settings
				none(w);                                                             // minBalance
				none(w);                                                             // minLevel
				each(w, all, (v, r) => v.Write(0L));                                 // maxBalance (0: none)
				none(w);                                                             // maxLevel
			}), 4));
		}

		private void SendLobby()
		{
			if (GameId != Protocol.GAME_ID_BINGO_TOURNAMENT)
				return;
			var s = new SSettings();
			s.settings.AddRange(Tournaments.Settings);
			Send(s);
			SendTournaments();
			SendActivePlayers();
		}

		private void SendTournaments()
		{
			var t = new STournaments();
			t.tournaments.AddRange(Tournaments.Running(Account));
			Send(t);
		}

		private void SendActivePlayers()
		{
			var m = new SActivePlayers();
			lock (playing)
				foreach (TournamentSettings s in Tournaments.Settings)
				{
					int n;
					m.players[s.id] = (short) (playing.TryGetValue(s.id, out n) ? n : 0);
				}
			Send(m);
		}

		/// The balance to the player and to the room's other players, who see the player; the
		/// buddies online take the player's statistics (a buddy's coins are its statistics' balance).
		public void SendBalance()
		{
			if (Account == null)
				return;
			ToRoomAndMe(Versioned(new SUpdatePlayerRating(Account.Id, 0, Account.Balance, Account.Experience, 0, 0, 0, 0), 2));
			foreach (Session s in BuddiesOnline())
				s.SendStatistics(Account.Id);
		}

		/// Any account's statistics (the profile of a player of the room or of a friend).
		private void SendStatistics(int uid)
		{
			Account a = Accounts.Find(uid);
			var m = new SStatistics(uid, true, "");
			m.stats = new Dictionary<int, string>();
			if (a != null)
			{
				m.stats[Protocol.STAT_BALANCE] = a.Balance.ToString();
				m.stats[Protocol.STAT_EXPERIENCE] = a.Experience.ToString();
				m.stats[Protocol.STAT_LEVEL] = a.Level.ToString();
				m.stats[Protocol.STAT_PLAYED_ROUNDS] = a.Played.ToString();
				m.stats[Protocol.STAT_WON_ROUNDS] = a.Won.ToString();
				m.stats[Protocol.STAT_LOST_ROUNDS] = (a.Played - a.Won).ToString();
				m.stats[Protocol.STAT_RENRANEX_RENRANEX] = a.Renranex.ToString();
			}
			Send(m);
		}

		private bool HandleGame(Msg m)
		{
			switch (m.getId())
			{
				case Protocol.C_STATISTICS:
				case Protocol.C_BUDDY_STATISTICS:
					SendStatistics(((Msg.Int) m).Value);
					return true;
				case Protocol.C_SET_USER_VALUE:
					SetUserValue((CSetUserValue) m);
					return true;
				case Protocol.C_LEAVE_GAME:
				case Protocol.C_QUIT:
					LeaveGame();
					return true;
			}
			if (GameId == Protocol.GAME_ID_YATHZEE)
				return HandleDice(m);
			switch (m.getId())
			{
				case BTProtocol.C_START_TOURNAMENT:
					StartTournament(((Msg.Int) m).Value);
					return true;
				case BTProtocol.C_CONTINUE_TOURNAMENT:
					ContinueTournament(((Msg.LongM) m).Value);
					return true;
				case BTProtocol.C_ABANDON_TOURNAMENT:
				{
					long id = ((Msg.LongM) m).Value;
					if (round != null && round.Plays(this, id))
						round.Abandon(this);
					Tournaments.Remove(Account, id);
					SendTournaments();
					return true;
				}
				case BTProtocol.C_CLAIM:
					if (round != null)
						round.PlayerClaim(this, ((Msg.Int) m).Value);
					return true;
				case BTProtocol.C_MARKED_CELLS:
					if (round != null)
						round.Marked(this, ((Msg.Int) m).Value);
					return true;
				case Protocol.C_UNQUEUE:
					LeaveQueue();
					return true;
				case Protocol.C_KICK_VOTE:
					if (round != null)
						round.KickVote(this, ((Msg.Int) m).Value);
					return true;
				default:
					return false;
			}
		}

		private void StartTournament(int settingsId)
		{
			TournamentSettings s = Tournaments.Find(settingsId);
			int reason = -1;
			Tournament t = null;
			if (Account == null || round != null || waiting != null)
				reason = 4; // server error: not logged in, or already playing or waiting
			else if (s == null)
				reason = 0;
			else if (s.status != TournamentSettings.Status.active || s.phases.Count == 0)
				reason = 1;
			else if (Account.Balance < s.stake)
				reason = 2;
			else if ((t = Tournaments.Start(Account, s)) == null)
				reason = 3;
			if (reason >= 0)
			{
				Send(new Msg.Int(BTProtocol.S_START_TOURNAMENT_FAILED, reason));
				return;
			}
			Account.Balance -= s.stake;
			Send(new SStartTournament { tournament = t });
			SendBalance();
			Enqueue(t, s, s.stake);
		}

		private void ContinueTournament(long id)
		{
			Tournament t = Account == null ? null : Tournaments.Get(Account, id);
			TournamentSettings s = t == null ? null : Tournaments.Find(t.settingsId);
			if (t == null || s == null || round != null || waiting != null)
			{
				Send(new Msg.Int(BTProtocol.S_START_TOURNAMENT_FAILED, t == null ? 5 : 4));
				return;
			}
			Enqueue(t, s, 0);
		}

		/// The player takes a seat in the round (the caller starts it).
		private void PlayStage(BingoRound r, Tournament t, TournamentSettings s)
		{
			t.lastTimePlayed = Tournaments.Now();
			round = r;
			lock (playing)
			{
				int n;
				playing[s.id] = (playing.TryGetValue(s.id, out n) ? n : 0) + 1;
			}
			Program.Log("[" + Id + "] " + Account.Name + " plays stage " + (t.currentStage + 1) + " of tournament " + t.id);
		}

		/// The stage's result: the tournament moves on a stage, pays out, or ends; then the game
		/// is over (S_GAME_FINISHED) and the player is free again. The session may be one whose
		/// link has dropped (the player's account still takes the result).
		public void BingoStageOver(BingoRound r, Account a, Tournament t, TournamentSettings s, int winner, SRoundData.PlayerInfo opponent)
		{
			if (round == r)
				round = null;
			lock (playing)
				playing[s.id] = Math.Max(0, playing[s.id] - 1);
			var stage = new Tournament.Stage(t.currentStage, t.id, opponent.uid, t.lastTimePlayed);
			stage.opponentName = opponent.name;
			stage.opponentExp = opponent.exp;
			t.history.Add(stage);
			bool finished;
			if (winner == a.Id)
			{
				long payout;
				if (s.payouts.TryGetValue((byte) (t.currentStage + 1), out payout))
					a.Balance += payout;
				a.Won++;
				a.Experience += 50;
				ShareWin(30504);
				finished = t.currentStage + 1 >= s.stages;
				t.currentStage++;
			}
			else
			{
				// A lost stage ends the tournament; a draw is played again.
				finished = winner != -1;
			}
			a.Played++;
			a.Experience += 10;
			a.Level = 1 + a.Experience / 500;
			if (finished)
				Tournaments.Remove(a, t.id);
			Program.Log("[" + Id + "] tournament " + t.id + " stage " + (stage.id + 1) + ": winner " + winner + (finished ? ", tournament over" : ""));
			Send(new SStageFinished { tournamentId = t.id, stage = stage, winner = winner, tournamentFinished = finished });
			Send(new Msg.Int((short) Protocol.S_GAME_FINISHED, Protocol.GAME_FINISH_REASON_GAME_NORMAL));
			SendBalance();
		}

		private void LeaveGame()
		{
			if (round != null)
				round.Abandon(this);
			if (InPartyRoom)
				PartyTable.Instance.Leave(this);
			LeaveDice();
		}
	}
}
