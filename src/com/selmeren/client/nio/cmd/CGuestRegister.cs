/*
 * Turns a guest into a registered account as message 384, carrying a name, email, password,
 * gender, newsletter flag and two elritec strings. readImpl and writeImpl share one order: the
 * three profile strings, the two elritec strings, gender, then newsletter. Output from one side
 * therefore reads back unchanged.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CGuestRegister : Msg
	{
		public string newName;
		public string email;
		public string password;
		/// <summary>
		/// Starts at -1, so the parameterless constructor sends -1 unless the field is changed.
		/// </summary>
		public sbyte gender = -1;
		public bool newsletter;
		/// <summary>
		/// The elritec fields are set only by direct assignment or by readImpl.
		/// </summary>
		public string elritecParam;
		public string elritecPostfix;

		public CGuestRegister() : base(384)
		{
		}

		public CGuestRegister(string newName, string email, string password, sbyte gender, bool newsletter) : this()
		{
			this.newName = newName;
			this.email = email;
			this.password = password;
			this.gender = gender;
			this.newsletter = newsletter;
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",newName=");
			@out.Append(newName);
			@out.Append(",email=");
			@out.Append(email);
			@out.Append(",password=");
			// A set password prints as "***", so the real text never reaches this output.
			@out.Append(password != null ? "***" : null);
			@out.Append(",elritecParam=");
			@out.Append(elritecParam);
			@out.Append(",elritecPostfix=");
			@out.Append(elritecPostfix);
			@out.Append(",gender=");
			@out.Append(gender);
			@out.Append(",newsletter=");
			@out.Append(newsletter);
		}

		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			newName = readString(@in);
			email = readString(@in);
			password = readString(@in);
			elritecParam = readString(@in);
			elritecPostfix = readString(@in);
			gender = @in.ReadSByte();
			newsletter = readBoolean(@in);
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			writeString(@out, newName);
			writeString(@out, email);
			writeString(@out, password);
			writeString(@out, elritecParam);
			writeString(@out, elritecPostfix);
			// gender is a signed byte, so -1 fits and is sent as one byte. It is written after
			// both elritec strings, not next to the other profile fields.
			@out.Write(gender);
			writeBoolean(@out, newsletter);
		}
	}

}
