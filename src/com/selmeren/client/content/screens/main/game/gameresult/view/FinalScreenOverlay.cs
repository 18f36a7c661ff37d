namespace com.selmeren.client.content.screens.main.game.gameresult.view {
	using com.selmeren.client.data;
	using com.selmeren.client.gui.ugui;
	using UnityEngine;
	using UnityEngine.UI;
	using TMPro;

	/// <summary>
	/// The Class FinalScreenOverlay.
	/// </summary>
	/// <seealso cref= com.selmeren.client.gui.ugui.InternalDialog3D </seealso>
	public class FinalScreenOverlay : InternalDialog3D {

		/// <summary>
		/// The back.
		/// </summary>
		[SerializeField]
		private Button back;

		/// <summary>
		/// The title.
		/// </summary>
		[SerializeField]
		private TextMeshProUGUI title;

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		public FinalScreenOverlay() {
		}

		/// <summary>
		/// Gets final screen overlay.
		/// 
		/// @param gameResult the game result
		/// @return the final screen overlay
		/// </summary>
		public static FinalScreenOverlay Create(GameResultScreen gameResult) {
			// This prefab path is lower case, unlike most others here.
			FinalScreenOverlay overlay = Env.GetPrefab2<FinalScreenOverlay>("gameresults/FinalScreenOverlay");
			overlay.back.onClick.AddListener(() => {
				// The back button leaves the final-table view and returns to the results.
				gameResult.ShowFinalScreen(false);
			});
			// The title tells the user to click to go back to the results.
			overlay.title.text = Env.GetString(DefaultKeySet.LB_CLICK_TO_RETURN_TO_GAME_RESULTS);
			return overlay;
		}

	}
}
