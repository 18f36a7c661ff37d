/*
 * Shares a game event as message 367, version 2. It carries a type code from the constants below,
 * an amount, publish info, opponent names and a message.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CFBShare : Msg
	{
		/// <summary>
		/// Values for the type field.
		/// </summary>
		public const int VICTORY = 3;
		public const int ACHIEV = 5;
		public const int LEVEL_UP = 7;
		public const int GOT_RANK = 9;
		public const int JACKPOT_WIN = 11;
		public const int WON_VOUCHER = 13;

		public int type;
		public long winst;
		/// <summary>
		/// The constructor does not set this field; it gets a value only by direct assignment.
		/// </summary>
		public string publishInfo;
		public string[] opponents;
		public string message;

		public CFBShare(int type, long winst, string[] opponents, string message) : base(367)
		{
			version = 2;
			this.type = type;
			this.winst = winst;
			this.opponents = opponents;
			this.message = message;
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			@out.Write(type);
			@out.Write(winst);
			writeString(@out, publishInfo);
			// A null array is written as count -1 with no names after it. This lets the reader
			// tell null apart from an empty array, which writes 0.
			if (opponents == null)
			{
				@out.Write(-1);
			}
			else
			{
				@out.Write(opponents.Length);
				foreach (string opponent in opponents)
				{
					writeString(@out, opponent);
				}
			}
			writeString(@out, message);
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",type=");
			@out.Append(type);
			@out.Append(",winst=");
			@out.Append(winst);
			@out.Append(",publishInfo=");
			@out.Append(publishInfo);
			@out.Append(",opponents=");
			@out.Append(opponents);
			@out.Append(",message=");
			@out.Append(message);
		}
	}

}
