using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// Sent from the server to the client to apply some (user-only) parameter locally.
	/// <para>
	/// <b>key</b> -  parameter key
	/// <b>value</b> -  parameter value
	/// </para>
	/// </summary>
	public class SParam : Msg
	{
		public string key;
		public string value;

		public SParam() : this(null, null)
		{
        }

		/// <summary>
		/// Any value is stored as its ToString() text, so a number arrives as its decimal string. A
		/// null value stays null instead of becoming text.
		/// </summary>
		public SParam(string key, object value):base(106)
		{
			this.key = key;
			this.value = value != null ? value.ToString() : null;
		}

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append(",key=");
			@out.Append(key);
			@out.Append(",value=");
			@out.Append(value);
        }

		override protected internal void readImpl(BinaryReader @in)
		{
			// Both key and value are read as strings, whatever type was passed to the constructor.
			key = readString(@in);
			value = readString(@in);
        }
	}
}
