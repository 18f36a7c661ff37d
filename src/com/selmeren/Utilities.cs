using System.Collections;
using System.Text;

namespace com.selmeren
{
	/// <summary>
	/// Helpers shared by the client and the server: cell sets packed into numbers for the wire,
	/// and zero-padded numbers.
	/// </summary>
	public static class Utilities
	{
		/// <summary>
		/// Packs a cell set into an int: cell i is bit i (the value 1 &lt;&lt; i), so a bingo card's
		/// cell row*5+column is that bit. Only cells 0 to 31 fit; later cells are left out.
		/// </summary>
		public static int pack(BitArray bits)
		{
			int value = 0;
			int count = System.Math.Min(32, bits.Length);
			for (int i = 0; i < count; i++)
			{
				if (bits[i])
				{
					value |= 1 << i;
				}
			}
			return value;
		}

		/// <summary>
		/// The reverse of pack: cell i is set exactly when bit i of value is. Cells past bit 31
		/// are cleared.
		/// </summary>
		public static void unpack(BitArray bits, int value)
		{
			unpack(bits, (long) (uint) value);
		}

		/// <summary>
		/// As unpack for an int, over 64 bits: cell i is set exactly when bit i of value is, and
		/// cells past bit 63 are cleared.
		/// </summary>
		public static void unpack(BitArray bits, long value)
		{
			for (int i = 0; i < bits.Length; i++)
			{
				bits[i] = i < 64 && ((value >> i) & 1L) != 0;
			}
		}

		/// <summary>
		/// Appends the number, padded on the left with pad to at least width characters. For
		/// example 7 with width 3 and '0' appends "007"; a longer number is appended whole.
		/// </summary>
		public static StringBuilder append(StringBuilder buffer, long value, int width, char pad)
		{
			return buffer.Append(append(value, width, pad));
		}

		public static string append(long value, int width, char pad)
		{
			return value.ToString().PadLeft(width, pad);
		}
	}
}
