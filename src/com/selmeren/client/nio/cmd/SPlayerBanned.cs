using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// Sent from server to every connected player when somebody has been banned. 
	/// <para>
	/// <b>ban</b> -  true if player is banned, false if unbanned 
	/// <b>playerName</b> -  name of banned player 
	/// <b>duration</b> -  duration of the ban in milliseconds 
	/// <b>reason</b> -  reason of the ban
	/// </para>
    /// </summary>
	public class SPlayerBanned : Msg
	{
		public bool ban;
		public string playerName;
		public int duration;
		public string reason;

		/// <summary>
		/// Defaults are not banned, no name, duration -1 and no reason.
		/// </summary>
		public SPlayerBanned():this(false, null, -1, null)
		{

		}

		public SPlayerBanned(bool ban, string playerName, int duration, string reason):base(181)
		{
			this.ban = ban;
			this.playerName = playerName;
			this.duration = duration;
			this.reason = reason;
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",ban=");
			@out.Append(ban);
			@out.Append(",playerName=");
			@out.Append(playerName);
			@out.Append(",duration=");
			@out.Append(duration);
			@out.Append(",reason=");
			@out.Append(reason);
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			// Wire order is the ban flag, the player name, a 32-bit duration, then the reason. A
			// 32-bit millisecond duration tops out near 24.8 days.
			ban = readBoolean(@in);
			playerName = readString(@in);
			duration = @in.ReadInt32();
			reason = readString(@in);
		}
	}
}
