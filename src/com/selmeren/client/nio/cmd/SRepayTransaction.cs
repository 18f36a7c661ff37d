using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// Sent from server to client to repay transaction.
	/// <para>
	/// <b>timeout</b> -  specifies whether originator of the transaction has been timed out or not.
	/// <b>creatorName</b> -  name of user who created transaction.
	/// </para>
    /// </summary>
	public class SRepayTransaction : Msg
	{
		public bool timeout;
		public string creatorName;

		public SRepayTransaction():this(false, null)
		{
		}

		/// <summary>
		/// Id 146. Wire order is the timeout flag, then the creator name.
		/// </summary>
		public SRepayTransaction(bool timeout, string creatorName):base(146)
		{
			this.timeout = timeout;
			this.creatorName = creatorName;
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",timeout=");
			@out.Append(timeout);
			@out.Append(",creatorName=");
			@out.Append(creatorName);
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			timeout = readBoolean(@in);
			creatorName = readString(@in);
		}
	}
}
