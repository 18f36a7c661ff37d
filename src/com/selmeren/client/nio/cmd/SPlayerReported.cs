using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// Sent from server to every connected player when somebody has been reported. 
	/// <para>
	/// <b>name</b> -  name of reported player 
	/// <b>reason</b> -  reason for the report
	/// </para>
    /// </summary>
	public class SPlayerReported : Msg
	{
		public string name;
		public string reason;

		public SPlayerReported():this(null,null)
		{

		}

		/// <summary>
		/// Id 188 marks a report notice. Fields are read as name, then reason.
		/// </summary>
		public SPlayerReported(string name, string reason):base(188)
		{
			this.name = name;
			this.reason = reason;
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",name=");
			@out.Append(name);
			@out.Append(",reason=");
			@out.Append(reason);
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			name = readString(@in);
			reason = readString(@in);
		}
	}
}
