/*
 * Holds silencing details: remaining and limit times, a reason, a stealth flag, a ban id, a
 * still-silenced flag and a lang value. The constructor sets nothing, so every field keeps its
 * zero, false or null default until readImpl fills them.
 */
using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	public class SSilenced2 : Msg
	{
		public long timeRemaining;
		public long timeLimit;
		public string reason;
		public bool stealthMode;
		public int banId;
		public bool stillSilenced;
		public long lang;

		public SSilenced2():base(129)
		{
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",timeRemaining=");
			@out.Append(timeRemaining);
			@out.Append(",timeLimit=");
			@out.Append(timeLimit);
			@out.Append(",reason=");
			@out.Append(reason);
			@out.Append(",stealthMode="); 
			@out.Append(stealthMode);
			@out.Append(",banId=");
			@out.Append(banId);
			@out.Append(",stillSilenced=");
			@out.Append(stillSilenced);
			@out.Append(",lang=");
			@out.Append(lang);
        }

		/// <summary>
		/// Stream order: two 64-bit times, reason, stealth flag, 32-bit ban id, still-silenced
		/// flag, then a 64-bit lang.
		/// </summary>
		override protected internal void readImpl(BinaryReader @in)
		{
			timeRemaining = @in.ReadInt64();
			timeLimit = @in.ReadInt64();
			reason = readString(@in);
			stealthMode = readBoolean(@in);
			banId = @in.ReadInt32();
			stillSilenced = readBoolean(@in);
			lang = @in.ReadInt64();
		}
	}
}
