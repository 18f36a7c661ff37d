/*
 * Decodes a reply naming a player with two flags, online and exist, read in that order after the
 * name and echoed by toStringImpl.
 */
using com.selmeren.nio;
using System.Linq;
using System.Text;
namespace com.selmeren.client.nio.cmd
{
	public class SIsPlayerOnline : Msg
	{
		public string name;
		public bool online;
		public bool exist;
		/// <summary>
		/// Defaults of null, false and false describe no player until readImpl runs.
		/// </summary>
		public SIsPlayerOnline() : this(null, false, false)
		{
		}
		public SIsPlayerOnline(string name, bool online, bool exist) : base(131)
		{
			this.name = name;
			this.online = online;
			this.exist = exist;
		}
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",name=");
			@out.Append(name);
			@out.Append(",online=");
			@out.Append(online);
			@out.Append(",exist=");
			@out.Append(exist);
		}
		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			name = Msg.readString(@in);
			online = Msg.readBoolean(@in);
			exist = Msg.readBoolean(@in);
		}
	}
}
