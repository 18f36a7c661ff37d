/*
 * Gift message that reads and writes the same four fields in the same order: Int32 giftId, Int64
 * amount, an ASCII hash and a general string img. Reading its own output therefore gives back the
 * same values.
 */
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using System.Text;
using System.IO;


namespace com.selmeren.client.nio.cmd
{
	public class SGetSharedGift : Msg
    {
		public int giftId;

		public long amount;

		public string hash;

		public string img;

		public SGetSharedGift() : this(0, 0L, null, null)
		{
		}

		public SGetSharedGift(int giftId, long amount, string hash, string img) : base(110)
		{
			this.giftId = giftId;
			this.amount = amount;
			this.hash = hash;
			this.img = img;
		}

		protected internal override void readImpl(BinaryReader @in)
		{
			giftId = @in.ReadInt32();
			amount = @in.ReadInt64();
			// hash and img use different string encodings. Changing either encoding on only one
			// side would misread that field.
			hash = readStringASCII(@in);
			img = readString(@in);
		}

		protected internal override void writeImpl(BinaryWriter @out)
		{
			@out.Write(giftId);
			@out.Write(amount);
			writeStringASCII(@out, hash);
			writeString(@out, img);
		}

		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",giftId=");
			@out.Append(giftId);
			@out.Append(",amount=");
			@out.Append(amount);
			@out.Append(",hash=");
			@out.Append(hash);
			@out.Append(",img=");
			@out.Append(img);
		}
	}
}
