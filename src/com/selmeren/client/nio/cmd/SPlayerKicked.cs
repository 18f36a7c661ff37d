using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// Sent from server to every connected player when somebody has been kicked. 
	/// <para>
	/// <b>name</b> -  name of kicked player 
	/// <b>reason</b> -  reason of the kick
	/// </para>
    /// </summary>
	public class SPlayerKicked : Msg
	{
		public string name;
		public string reason;

		public SPlayerKicked():this(null, null)
		{

		}

		/// <summary>
		/// Id 179 identifies a kick notice. Both strings are read in name-then-reason order.
		/// </summary>
		public SPlayerKicked(string name, string reason):base(179)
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
