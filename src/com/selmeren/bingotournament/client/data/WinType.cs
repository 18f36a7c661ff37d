namespace com.selmeren.bingotournament.client.data
{
	/// <summary>
	/// What wins a stage's round. The values index BTKeySet.WIN_TYPE_NAMES, so they keep that
	/// table's order; on the wire they travel by name.
	/// </summary>
	public enum WinType : int
	{
		bingo,
		pattern,
		onePrize,
		twoPrizes,
		threePrizes
	}
}
