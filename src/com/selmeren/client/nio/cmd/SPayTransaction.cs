using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// Sent from server to client when a pay transaction commited.
	/// <para>
	/// <b>reason</b> -  a reason of a transaction, prepared to show it on a GUI.
	/// <b>balance</b> -  current player's balance, after the payment is processed.
	/// </para>
	/// </summary>
	public class SPayTransaction : Msg
	{
		public int reason;
		public long balance;
		public string technicalMsg;

		/// <summary>
		/// Defaults are reason -1 and balance -1, with no technical message.
		/// </summary>
		public SPayTransaction():this(-1,-1,null)
		{

		}

		public SPayTransaction(int reason, long balance):this(reason, balance, null)
		{
			
        }

		public SPayTransaction(int reason, long balance, string technicalMsg):base(142)
		{
			this.reason = reason;
			this.balance = balance;
			this.technicalMsg = technicalMsg;
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",reason=");
			@out.Append(reason);
			@out.Append(",balance=");
			@out.Append(balance);
			@out.Append(",technicalMsg=");
			@out.Append(technicalMsg);
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			// Wire order is a 32-bit reason, a 64-bit balance, then the technical message string.
			// Changing balance to int would shift the string read.
			reason = @in.ReadInt32();
			balance = @in.ReadInt64();
			technicalMsg = readString(@in);
		}
	}
}
