// Part of the game's server stand-in (no counterpart in the game): the rooms of a game, each on its
// own port as the game's rooms are. The bingo game has one; the dice game has a classic room (type
// 41206) and a party room (type 514374, its own settings data/settings-33-party.txt, which turn
// PARTYMODE on), between which the client moves by reconnecting to the other room's port.
using System.Collections.Generic;
using com.selmeren.client.nio;

namespace GameServer
{
	public class RoomInfo
	{
		public int Port;
		public string Name;
		public int Type = -1;
		public int JoinPrice = -1;
		public long Jackpot = -1;
		public long JackpotLimit = -1;
		public string Settings;
		public short Players;
	}

	public partial class Session
	{
		public const int RoomClassic = 41206;
		public const int RoomParty = 514374;

		/// Whether the session is in the dice game's party room.
		public bool InPartyRoom
		{
			get { return LocalPort == Program.PartyPort; }
		}

		/// The name of the room's own settings file, or null.
		private string RoomName
		{
			get { return InPartyRoom ? "party" : null; }
		}

		private List<RoomInfo> Rooms()
		{
			if (GameId != Protocol.GAME_ID_YATHZEE)
				return new List<RoomInfo> { new RoomInfo { Port = Program.Port, Name = "Bingo Tournament" } };
			Dictionary<string, string> party = Settings.For(GameId, "party");
			return new List<RoomInfo>
			{
				new RoomInfo { Port = Program.DicePort, Name = "Dice", Type = RoomClassic },
				// The party room has no jackpot (its rounds' jackpotLimit is 0): 0 of 0.
				new RoomInfo { Port = Program.PartyPort, Name = party["ROOM_NAME"], Type = RoomParty,
					JoinPrice = int.Parse(party["PARTY_CARD_PRICE"]), Jackpot = 0, JackpotLimit = 0 },
			};
		}
	}
}
