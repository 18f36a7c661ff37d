/*
 * Represents an ignore-list entry with a user ID, name, attributes, a changes value and total/max
 * counters, serialized both ways through readImpl and writeImpl.
 */
using com.selmeren.nio;
using System.Linq;
using System.Text;
namespace com.selmeren.client.nio.cmd
{
	public class SIgnore : Msg
	{
		public int uid;
		public string name;
		public int attributes;
		public int changes;
		public short total;
		public short max;
		public SIgnore() : this(0, null, 0, 0, 0, 0)
		{
		}
		public SIgnore(int uid, string name, int attributes, int changes, short total, short max) : base(170)
		{
			this.uid = uid;
			this.name = name;
			this.attributes = attributes;
			this.changes = changes;
			this.total = total;
			this.max = max;
		}
		/// <summary>
		/// Wire order is uid, name, attributes, total, max, changes, which differs from the
		/// constructor and toStringImpl order; writeImpl must keep this exact order and the 16-bit
		/// width of total and max.
		/// </summary>
		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			uid = @in.ReadInt32();
			name = Msg.readString(@in);
			attributes = @in.ReadInt32();
			total = @in.ReadInt16();
			max = @in.ReadInt16();
			changes = @in.ReadInt32();
		}
		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			@out.Write(uid);
			Msg.writeString(@out, name);
			@out.Write(attributes);
			@out.Write(total);
			@out.Write(max);
			@out.Write(changes);
		}
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",uid=");
			@out.Append(uid);
			@out.Append(",name=");
			@out.Append(name);
			@out.Append(",attributes=");
			@out.Append(attributes);
			@out.Append(",changes=");
			@out.Append(changes);
			@out.Append(",total=");
			@out.Append(total);
			@out.Append(",max=");
			@out.Append(max);
		}
	}
}
