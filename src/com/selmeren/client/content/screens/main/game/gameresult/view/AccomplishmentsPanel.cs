namespace com.selmeren.client.content.screens.main.game.gameresult.view {

	using System;
	using com.selmeren.client.data;
	using com.selmeren.client.data.achiev;
	using com.selmeren.client.data.player;
	using com.selmeren.client.gui.ugui;
	using com.selmeren.util;
	using com.selmeren.util.support;
	using Canvas = UnityEngine.Canvas;
	using Graphic = UnityEngine.UI.Graphic;
	using LayoutElement = UnityEngine.UI.LayoutElement;
	using Text = UnityEngine.UI.Text;

	/// <seealso cref= com.selmeren.client.gui.ugui.RectTransformPanel </seealso>
	public class AccomplishmentsPanel : RectTransformPanel {

		private readonly RectTransformPanel achieves;
		private readonly AchievementInfoPanel info;
		private AchieveProgressPanel selected;

		public AccomplishmentsPanel() {
		}

		/// <summary>
		/// Gets new instance of <seealso cref="AccomplishmentsPanel"/>.
		/// 
		/// @return
		/// </summary>
		public static AccomplishmentsPanel Create() {
			// The instance comes from the "GameResults/AccomplishmentsPanel" prefab, not from the
			// constructor, so serialized references are only filled in on this path.
			AccomplishmentsPanel panel = Env.GetPrefab2<AccomplishmentsPanel>(
					"GameResults/AccomplishmentsPanel");
			return panel;
		}

		public void init() {
		}

		private void select(AchieveProgressPanel app) {
		}

		private static float getProgressPercentage(Achievement.Progress progress) {
			// Ratio of current to end value, e.g. 3 of 4 gives 0.75; multiplying by 1f forces
			// float division so 3/4 does not truncate to 0. An end value of zero yields infinity
			// or NaN.
			return progress.value / (1f * progress.endValue);
		}

		/// <summary>
		/// Achievement info panel.
		/// </summary>
		private class AchievementInfoPanel : RectTransformPanel {

			/// <summary>
			/// Inits the panel.
			/// 
			/// @param a the achievement
			/// </summary>
			public void init(Achievement a) {
			}
		}

		/// <summary>
		/// Achieve progress panel.
		/// </summary>
		private class AchieveProgressPanel {
			/// <summary>
			/// Text colour used for the selected entry.
			/// </summary>
			public static readonly Color selectedTextFg = new Color(0x118FC9);

			/// <summary>
			/// Offset applied to the selected entry.
			/// </summary>
			public const int SELECTION_OFFSET = 3;

			private readonly Achievement achievement;
			private readonly Color currentFg;

			/// <summary>
			/// Constructor of the class.
			/// 
			/// @param achievement
			/// @param size
			/// @param progress
			/// </summary>
			public AchieveProgressPanel(Achievement achievement, DefaultKeySet.AchievSize size,
					Achievement.Progress progress) {
			}

			/// <summary>
			/// Sets selected.
			/// 
			/// @param f the f
			/// </summary>
			public void setSelected(bool f) {
			}

			/// <summary>
			/// Gets achievement.
			/// 
			/// @return achievement
			/// </summary>
			public Achievement getAchievement() {
				return achievement;
			}

			/// <summary>
			/// The Class ProgressIcon.
			/// </summary>
			private class ProgressIcon {
			}
		}
	}
}
