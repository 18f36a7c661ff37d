/*
 * Adds an ignore entry as message 342, with a user id, a name and an attributes integer. readImpl
 * and writeImpl both use the order uid, name, attributes.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CIgnore : Msg
	{
		public int uid;
		public string name;
		public int attributes;

		/// <summary>
		/// Defaults are uid 0, a null name and attributes 0.
		/// </summary>
		public CIgnore() : this(0, null, 0)
		{
		}

		public CIgnore(int uid, string name, int attributes) : base(342)
		{
			this.uid = uid;
			this.name = name;
			this.attributes = attributes;
		}

		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			uid = @in.ReadInt32();
			name = readString(@in);
			attributes = @in.ReadInt32();
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			@out.Write(uid);
			writeString(@out, name);
			@out.Write(attributes);
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",uid=");
			@out.Append(uid);
			@out.Append(",name=");
			@out.Append(name);
			@out.Append(",attributes=");
			@out.Append(attributes);
		}
	}

}
