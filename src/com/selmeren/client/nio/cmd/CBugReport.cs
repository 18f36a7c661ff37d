/*
 * Sends a bug report byte array in pieces of at most 60000 bytes, all under message 306. Each
 * writeImpl call writes the size fields and the current offset, then the next piece, then moves
 * pos forward and sets complete. The same instance is therefore written again and again until
 * complete is true.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;

	public class CBugReport : Msg
	{
		public const int MAX_PART_SIZE = 60000;
		public byte[] report;
		public bool complete;
		public int textSize;
		public int originalTextSize;
		public int descriptionSize;
		public int totalLength;
		/// <summary>
		/// Offset of the next unsent byte; only writeImpl moves it forward.
		/// </summary>
		public int pos;
		public string email;

		public CBugReport() : this(null, 0, 0, 0, null)
		{
		}

		public CBugReport(byte[] report, int textSize, int originalTextSize, int descriptionSize, string email) : base(306)
		{
			version = 1;
			this.report = report;
			this.textSize = textSize;
			this.originalTextSize = originalTextSize;
			this.descriptionSize = descriptionSize;
			this.email = email;
			// report must be non-null before writeImpl runs.
			totalLength = report != null ? report.Length : 0;
		}

		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			originalTextSize = @in.ReadInt32();
			totalLength = @in.ReadInt32();
			pos = @in.ReadInt32();
			textSize = @in.ReadInt32();
			descriptionSize = @in.ReadInt32();
			report = readByteArray(@in);
			complete = @in.ReadSByte() != 0;
			// The email is read only when the message version is 1 or above.
			if (version >= 1)
			{
				email = readString(@in);
			}
		}

		protected internal override void writeImpl(System.IO.BinaryWriter @out)
		{
			@out.Write(originalTextSize);
			@out.Write(totalLength);
			@out.Write(pos);
			@out.Write(textSize);
			@out.Write(descriptionSize);
			// Example: a 130000-byte report goes out as pieces of 60000, 60000 and 10000 bytes.
			// pos is written as 0, 60000 and 120000, and complete is true only on the third piece.
			int len = System.Math.Min(MAX_PART_SIZE, report.Length - pos);
			writeArray(@out, report, pos, len);
			pos += len;
			complete = (pos == report.Length);
			@out.Write((sbyte)(complete ? 1 : 0));
			writeString(@out, email);
		}

		protected internal override void toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",pos=");
			@out.Append(pos);
			@out.Append(",totalLength=");
			@out.Append(totalLength);
			@out.Append(",textSize=");
			@out.Append(textSize);
			@out.Append(",descriptionSize=");
			@out.Append(descriptionSize);
			@out.Append(",originalTextSize=");
			@out.Append(originalTextSize);
			@out.Append(",complete=");
			@out.Append(complete);
			@out.Append(",email=");
			@out.Append(email);
		}
	}

}
