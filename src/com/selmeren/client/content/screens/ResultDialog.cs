namespace com.selmeren.client.content.screens
{
	/// <summary>
	/// The result shown after a round: the players' results and the vote on another round.
	/// </summary>
	public interface ResultDialog
	{
		void showPanel();

		void hidePanel();

		/// <summary>
		/// Hides the buttons that may not be used while the result is grayed.
		/// </summary>
		void hideButtons();

		/// <summary>
		/// Shows whether the player wants another round.
		/// </summary>
		void setVote(string playerName, bool flag);
	}
}
