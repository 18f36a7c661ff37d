/*
 * Asks for a guest account as message 706, sending the user name string followed by the age as a
 * single byte.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CCreateGuest : Msg
	{
		public string userName;
		/// <summary>
		/// Because this is a byte, age can only hold values from 0 to 255.
		/// </summary>
		public byte age;

		public CCreateGuest() : base(706)
		{
		}

		public CCreateGuest(string userName, byte age) : this()
		{
			this.userName = userName;
			this.age = age;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",userName=");
			@out.Append(userName);
			@out.Append(",age=");
			@out.Append(age);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, userName);
			@out.Write(age);
		}
	}

}
