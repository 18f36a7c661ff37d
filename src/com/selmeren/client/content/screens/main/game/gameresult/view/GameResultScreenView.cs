namespace com.selmeren.client.content.screens.main.game.gameresult.view {
	using com.selmeren.client.gui.ugui;
	using UnityEngine;
	using Toggle = UnityEngine.UI.Toggle;

	/// <seealso cref= com.selmeren.client.gui.ugui.RectTransformPanel </seealso>
	public class GameResultScreenView : RectTransformPanel {

		/// <summary>
		/// The container.
		/// </summary>
		[SerializeField]
		private RectTransform container;

		/// <summary>
		/// The toggle score.
		/// </summary>
		[SerializeField]
		private Toggle toggleScore;

		/// <summary>
		/// The toggle details.
		/// </summary>
		[SerializeField]
		private Toggle toggleDetails;

		/// <summary>
		/// The toggle medals.
		/// </summary>
		[SerializeField]
		private Toggle toggleMedals;

		/// <summary>
		/// The game result.
		/// </summary>
		private GameResultScreen gameResult;

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		public GameResultScreenView() {
		}

		/// <summary>
		/// Gets new instance of <seealso cref="GameResultScreenView"/>.
		/// 
		/// @param gameResult
		/// @return
		/// </summary>
		public static GameResultScreenView Create(GameResultScreen gameResult) {
			// Registers the toggle listeners at once, so the screen must be ready to receive
			// toggle events.
			GameResultScreenView view = Env.GetPrefab2<GameResultScreenView>("gameresults/GameResultScreen");
			view.gameResult = gameResult;
			view.init();
			return view;
		}

		private void init() {

			toggleDetails.onValueChanged.AddListener(onToggleDetails);
			toggleScore.onValueChanged.AddListener(onToggleScoreMedals);
			// Score and medals share one handler, which reads toggleScore to pick between them.
			toggleMedals.onValueChanged.AddListener(onToggleScoreMedals);
		}

		private void onToggleDetails(bool b) {
			// Only reacts when details is switched on; switching it off is handled by the other
			// toggle turning on.
			if (toggleDetails.isOn) {
				gameResult.ShowDetails();
			}
		}

		private void onToggleScoreMedals(bool b) {
			// Any state other than score on is treated as MEDALS.
			gameResult.ShowResults(toggleScore.isOn == true ? GameResultScreen.ResultType.SCORE : GameResultScreen.ResultType.MEDALS);
		}

		// Ads child panel to this

		/// <summary>
		/// Adds the panel.
		/// 
		/// @param panel the panel
		/// </summary>
		public void AddPanel(RectTransformPanel panel) {
			// The panel is reparented keeping its world position, unlike the entry panels.
			panel.RectTransform.SetParent(container);
		}
	}
}
