namespace com.selmeren.bingotournament.client.data
{
	/// <summary>
	/// The shape a claim covers on the card. The values index BTKeySet.PRIZE_TYPE_NAMES, so they
	/// keep that table's order; on the wire they travel by name.
	/// </summary>
	public enum PrizeType : int
	{
		bingo,
		pattern,
		horizontal,
		vertical,
		diagonalTB,
		diagonalBT
	}
}
