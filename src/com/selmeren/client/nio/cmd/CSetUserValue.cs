using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {

	using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Set a user value on the platform. Response: none
	/// </summary>
	public class CSetUserValue : Msg {

	/// <summary>
	/// target key of the user value to set
	/// </summary>
	public string key;

	/// <summary>
	/// the value
	/// </summary>
	public string value;

	public bool common;

		public CSetUserValue() : this(null, null, false) {
		}

	/// <summary>
	/// Message id 381. common is sent after the key and value as a bool.
	/// </summary>
	public CSetUserValue(string key, string value, bool common) : base(381)
	{
		this.key = key;
		this.value = value;
		this.common = common;
	}

	protected internal override void toStringImpl(StringBuilder @out)
	{
		@out.Append(",key=");
		@out.Append(key);
		@out.Append(",value=");
		@out.Append(value);
		@out.Append(",common=");
		@out.Append(common);
	}

	protected internal override void writeImpl(BinaryWriter @out)
	{
		Msg.writeString(@out, key);
		Msg.writeString(@out, value);
		Msg.writeBoolean(@out, common);
	}
}
}
