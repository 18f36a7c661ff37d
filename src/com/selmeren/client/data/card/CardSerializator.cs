/*
 * Writes a Card as four 32-bit ints (suit ordinal, value, worth, pack), with a lone -1 standing
 * for null. Reading rebuilds a plain Card, so a Card2D comes back as Card without its image
 * fields.
 */
using System.IO;
using System.Text;

using com.selmeren.nio;
using com.selmeren.util;

namespace com.selmeren.client.data.card {

	public class CardSerializator : Serializator {

		public static readonly CardSerializator INSTANCE = new CardSerializator();

		public void write(BinaryWriter @out, object o) {
			if (o != null) {
				Card card = (Card)o;
				@out.Write((int)card.suit);
				@out.Write(card.value);
				@out.Write(card.worth);
				@out.Write(card.pack);
			} else {
				// -1 can't be a suit ordinal, so read uses it to tell null from a card.
				@out.Write(-1);
			}
		}

		public object read(BinaryReader @in) {
			int suit = @in.ReadInt32();
			if (suit != -1) {
				// The three ints are read in argument order (value, worth, pack), which matches
				// the order write used.
				return new Card((Card.Suit)suit, @in.ReadInt32(), @in.ReadInt32(), @in.ReadInt32());
			} else {
				return null;
			}
		}

		public void toString(StringBuilder @out, object o) {
			if (o != null) {
				@out.Append(o);
			} else {
				@out.Append("null");
			}
		}
	}
}
