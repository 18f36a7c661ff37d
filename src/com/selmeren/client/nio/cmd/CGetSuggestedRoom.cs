/*
 * Asks for a room suggestion as message 722, version 1. It sends the game version string, the user
 * name and the last saved room number.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CGetSuggestedRoom : Msg
	{
		public string gameVersion;
		public string userName;
		public int lastSavedRoom;

		public CGetSuggestedRoom(string gameVersion, string userName, int lastSavedRoom) : base(722)
		{
			version = 1;
			this.gameVersion = gameVersion;
			this.userName = userName;
			this.lastSavedRoom = lastSavedRoom;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",gameVersion=");
			@out.Append(gameVersion);
			@out.Append(",userName=");
			@out.Append(userName);
			@out.Append(",lastSavedRoom=");
			@out.Append(lastSavedRoom);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, gameVersion);
			writeString(@out, userName);
			// lastSavedRoom goes last as a four-byte integer, so the reader has to take both
			// strings first.
			@out.Write(lastSavedRoom);
		}
	}

}
