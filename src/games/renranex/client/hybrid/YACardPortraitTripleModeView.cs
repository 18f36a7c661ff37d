using UnityEngine;

namespace games.renranex.client.hybrid
{
	/// <summary>
	/// Card view of the triple mode: the rows hold the three columns of the local player's card,
	/// and every player's total stands in the header.
	/// </summary>
	public class YACardPortraitTripleModeView : YACardPortraitView {

		private HybridCardHeaderTripleMode TripleHeader
		{
			get { return Header as HybridCardHeaderTripleMode; }
		}

		/// <summary>
		/// Only the local player, at position 0, has cells on the rows; the row's column is the
		/// card column.
		/// </summary>
		public override void SetScore(int localPlayerPosition, CardRowType rowType, int collum, int value){
			if (localPlayerPosition == 0)
			{
				base.SetScore(collum, rowType, collum, value);
			}
		}

		public override void UpdateFinalScoreForPlayer(int getLocalPlayerPosition, YAPlayer player)
		{
			if (TripleHeader != null && getLocalPlayerPosition >= 0)
			{
				TripleHeader.SetScoreForPlayer(getLocalPlayerPosition, player.getCard().getTotalPoints().ToString());
			}
		}
	}
}
