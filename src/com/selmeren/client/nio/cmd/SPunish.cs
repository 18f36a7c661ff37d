/*
 * Holds a server punish message with a name and an unfinished field, decoded from the stream and
 * logged as text.
 */
using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
	/// <summary>
	/// Sent from server to client to punish somebody.
	/// <para>
	/// <b>unfinished</b>
	/// </para>
	/// </summary>
	public class SPunish : Msg
	{
		public string name;
		public string unfinished;

		public SPunish():this(null,null)
		{

		}

		/// <summary>
		/// Arguments arrive as unfinished then name, while the fields are declared and logged name
		/// first.
		/// </summary>
		public SPunish(string unfinished, string name):base(116)
		{
			this.name = name;
			this.unfinished = unfinished;
        }

		override protected internal void toStringImpl(StringBuilder @out)
		{
			@out.Append( ",name=");
			@out.Append( name);
			@out.Append( ",unfinished="); 	
			@out.Append( unfinished);
        }

		/// <summary>
		/// The stream order is name then unfinished; changing it would swap the two values.
		/// </summary>
		override protected internal void readImpl(BinaryReader @in)
		{
			name = readString(@in);
			unfinished = readString(@in);
        }
	}
}
