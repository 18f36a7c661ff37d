/*
 * Decodes a login-failure reply: a reason code and ban ID always, then ban start, duration, ban
 * reason, game ID and port only when the inherited version is 1.
 */
using com.selmeren.nio;
using System.Linq;
using System.Text;
namespace com.selmeren.client.nio.cmd
{
	public class SLoginFailed : Msg
	{
		public int reason;
		public long banId;
		public long startDate;
		public long duration;
		public string banReason;
		public int gameId;
		public int port;
		/// <summary>
		/// The constructor chain fills every ban field with -1 or null; gameId and port are not set
		/// here and stay 0.
		/// </summary>
		public SLoginFailed() : this(-1)
		{
		}
		public SLoginFailed(int reason) : this(reason, -1, -1, -1, null)
		{
		}
		public SLoginFailed(int reason, long banId, long startDate, long duration, string banReason) : base(157)
		{
			this.reason = reason;
			this.banId = banId;
			this.startDate = startDate;
			this.duration = duration;
			this.banReason = banReason;
		}
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",reason=");
			@out.Append(reason);
			@out.Append(",banId=");
			@out.Append(banId);
			if(version == 1)
			{
				@out.Append(",startDate=");
				@out.Append(startDate);
				@out.Append(",duration=");
				@out.Append(duration);
				@out.Append(",banReason=");
				@out.Append(banReason);
				@out.Append(",gameId=");
				@out.Append(gameId);
				@out.Append(",port=");
				@out.Append(port);
			}
		}
		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			reason = @in.ReadInt32();
			banId = @in.ReadInt64();
			// Under any other version the five extra fields keep their constructed values, and
			// toStringImpl skips them by the same test, so both checks must change together.
			if(version == 1)
			{
				startDate = @in.ReadInt64();
				duration = @in.ReadInt64();
				banReason = Msg.readString(@in);
				gameId = @in.ReadInt32();
				port = @in.ReadInt32();
			}
		}
	}
}
