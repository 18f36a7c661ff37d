namespace com.selmeren.client.content.screens.main.game.gameresult {
	using com.selmeren.client.data;
	using com.selmeren.client.data.player;
	using Protocol = com.selmeren.client.nio.Protocol;
	using com.selmeren.client.nio.cmd;
	using DG.Tweening;
	using Dimension = com.selmeren.util.geom.Dimension;

	/// <summary>
	/// The Class GameFinishedAnimation.
	/// </summary>
	public sealed class GameFinishedAnimation {

		/// <summary>
		/// Instantiates a new game finished animation.
		/// 
		/// @param msg the msg
		/// @param dimension the dimension
		/// </summary>
		public GameFinishedAnimation(SRoundResult msg, Dimension dimension) {
			// Switches to the results screen before starting the animations, so the animations run
			// on the screen that is showing.
			Env.GetClient().contentPane.showScreen(GameScreenType.GAME_RESULTS);
			Env.GetClient().contentPane.gameResultScreen.startAnimations();
		}

		/// <summary>
		/// Fast forward.
		/// </summary>
		public void fastForward() {
		}
	}
}
