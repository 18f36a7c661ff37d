namespace com.selmeren.client.content.screens.main.game.gameresult.view {
	using com.selmeren.client.gui.ugui;
	using DG.Tweening;
	using com.selmeren.util;
	using com.selmeren.util.support;
	using Text = UnityEngine.UI.Text;

	/// <summary>
	/// The level message.
	/// </summary>
	/// <seealso cref= RectTransformPanel </seealso>
	public class LevelUp : RectTransformPanel {

		/// <summary>
		/// The Constant scale.
		/// </summary>
		private const int scale = 1;

		/// <summary>
		/// The Constant INITIAL_DELAY.
		/// </summary>
		private const int INITIAL_DELAY = 400;

		/// <summary>
		/// The Constant TIME_TO_SCALE.
		/// </summary>
		private const int TIME_TO_SCALE = 400;

		/// <summary>
		/// The Constant TIME_TO_SHOW.
		/// </summary>
		private const int TIME_TO_SHOW = 1000;

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		public LevelUp() {
		}
	}
}
