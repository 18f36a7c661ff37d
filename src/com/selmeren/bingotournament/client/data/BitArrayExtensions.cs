using System.Collections;

namespace com.selmeren.bingotournament.client.data
{
	/// <summary>
	/// Set-bit counting for the card's cell masks.
	/// </summary>
	public static class BitArrayExtensions
	{
		/// <summary>
		/// The number of bits set, as Java's BitSet.cardinality().
		/// </summary>
		public static int Cardinality(this BitArray bits)
		{
			int count = 0;
			for (int i = 0; i < bits.Count; i++)
			{
				if (bits.Get(i))
				{
					count++;
				}
			}
			return count;
		}
	}
}
