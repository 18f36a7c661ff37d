// Part of the game's server stand-in (no counterpart in the game): what the chat asks of the game
// server. "/unignore all" (C_STOP_IGNORE_ALL) empties the player's ignore list (S_STOP_IGNORE_ALL
// with the number taken off); "/info" (C_REQ_SERVER_INFO) gets the room's and the server's player
// counts (S_ACK_SERVER_INFO, a line each); a private message from a name the client doesn't know
// (C_CHECK_NAME) gets the account's own spelling of the name (S_CHECK_NAME); the status text
// (C_PERSONAL_STATUS_MSG) and the personal status (C_PERSONAL_STATUS) go to the room's players,
// the player too (S_UPDATE_PLAYER_STATUS_MSG, S_UPDATE_PLAYER_STATUS). A friend request's
// cancel (C_CANCEL_AUTHORIZATION_REQUEST) goes to Friends.cs.
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

namespace GameServer
{
	public partial class Session
	{
		private bool HandleChat(Msg m)
		{
			switch (m.getId())
			{
				case Protocol.C_STOP_IGNORE_ALL:
				{
					int n;
					lock (ignored)
					{
						n = Of(ignored, Account.Id).Count;
						ignored.Remove(Account.Id);
					}
					Send(new Msg.Int((short) Protocol.S_STOP_IGNORE_ALL, n));
					return true;
				}
				case Protocol.C_REQ_SERVER_INFO:
				{
					int online;
					lock (loadedSessions)
						online = loadedSessions.Count;
					Send(new Msg.Str((short) Protocol.S_ACK_SERVER_INFO, "Players in this room: " + (RoomOthers().Count + 1) + "\nPlayers online: " + online));
					return true;
				}
				case Protocol.C_CHECK_NAME:
				{
					Account a = Accounts.Find(((Msg.Str) m).value);
					if (a != null)
						Send(new Msg.Str((short) Protocol.S_CHECK_NAME, a.Name));
					return true;
				}
				case Protocol.C_PERSONAL_STATUS_MSG:
					Account.StatusMsg = ((Msg.Str) m).value;
					ToRoomAndMe(new SUpdatePlayerStatusMsg(Account.Id, Account.StatusMsg));
					return true;
				case Protocol.C_PERSONAL_STATUS:
					ToRoomAndMe(new SUpdatePlayerStatus(Account.Id, ((Msg.Int) m).Value, ((Msg.Int) m).Value));
					return true;
				case Protocol.C_CANCEL_AUTHORIZATION_REQUEST:
					CancelRequest(((Msg.Int) m).Value);
					return true;
			}
			return false;
		}

		private void ToRoomAndMe(Msg m)
		{
			Send(m);
			foreach (Session s in RoomOthers())
				s.Send(m);
		}
	}
}
