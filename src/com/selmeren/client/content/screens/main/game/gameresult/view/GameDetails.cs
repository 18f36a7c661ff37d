namespace com.selmeren.client.content.screens.main.game.gameresult.view {
	using com.selmeren.client.gui.ugui;
	using com.selmeren.util;
	using UnityEngine;
	using TMPro;

	/// <summary>
	/// The Class GameDetails.
	/// </summary>
	/// <seealso cref= com.selmeren.client.gui.ugui.RectTransformPanel </seealso>
	public class GameDetails : RectTransformPanel {

		/// <summary>
		/// The Constant LINE_HEIGHT.
		/// </summary>
		private const int LINE_HEIGHT = 30;

		/// <summary>
		/// The title.
		/// </summary>
		[SerializeField]
		private TextMeshProUGUI title;

		/// <summary>
		/// The stat.
		/// </summary>
		[SerializeField]
		private TextMeshProUGUI stat;

		/// <summary>
		/// The icon.
		/// </summary>
		[SerializeField]
		private MultiImage icon;

		/// <summary>
		/// The content.
		/// </summary>
		[SerializeField]
		private RectTransform content;

		/// <summary>
		/// The line prefab.
		/// </summary>
		[SerializeField]
		private GameObject linePrefab;

		private bool statLineAdded;

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		public GameDetails() {
		}

		/// <summary>
		/// Gets details panel.
		/// 
		/// @param title the title
		/// @param icon  the icon
		/// @return the details t
		/// </summary>
		public static GameDetails Create(string title, string icon) {
			GameDetails details = Env.GetPrefab2<GameDetails>("GameResults/GameDetails");
			details.title.text = title;
			details.icon.SetSpriteName(icon);
			return details;
		}

		/// <summary>
		/// Sets the stat text.
		/// 
		/// @param text the new stat text
		/// </summary>
		public void setStatText(string text) {
			// The stat line's height is added on the first call only.
			if (!statLineAdded) {
				GetComponent<UnityEngine.UI.LayoutElement>().preferredHeight += LINE_HEIGHT;
				statLineAdded = true;
			}
			stat.SetVisible(true);
			stat.text = text;
		}

		/// <summary>
		/// Inits the specified stat values.
		/// 
		/// @param statValues the stat values
		/// </summary>
		public void init(string[][] statValues) {

			// Removes the lines from the previous round before adding new ones.
			foreach (Transform transform in content) {
				Destroy(transform.gameObject);
				GetComponent<UnityEngine.UI.LayoutElement>().preferredHeight -= LINE_HEIGHT;
			}

			// The single stat text is hidden while the multi-line content is in use.
			stat.SetVisible(false);

			if (statValues != null) {

                // Row 0 holds labels and row 1 values; values may be null, as in the game-type
                // info.
                string[] labels = statValues[0];
                string[] values = statValues[1];

                // The label count decides the number of lines, so values must have at least as
                // many items when not null.
                for (int i = 0; i<labels.Length; i++) {
                    Transform lineObject = Instantiate(linePrefab).transform;
                    TextMeshProUGUI statText = lineObject.GetChild<TextMeshProUGUI>("stat");
                    TextMeshProUGUI valueText = lineObject.GetChild<TextMeshProUGUI>("value");

                    statText.text = string.Empty;
                    valueText.text = string.Empty;

                    lineObject.SetParent(content, false);
                    // Each line adds 30 to the preferred height, e.g. three stats add 90.
                    GetComponent<UnityEngine.UI.LayoutElement>().preferredHeight += LINE_HEIGHT;
                    // A line with both parts null keeps its empty texts but still takes up space.
                    if (labels[i] != null || values != null && values[i] != null) {
                        if (labels[i] != null) {
                            statText.text = labels[i];
                        }
                        if (values != null && values[i] != null) {
                            valueText.text = values[i];
                        }
                    }
                }
            }
		}
	}
}
