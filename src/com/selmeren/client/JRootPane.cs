namespace com.selmeren.client
{
	using UnityEngine;
	using com.selmeren.util;
	using com.selmeren.client.gui.scripts;
	using com.selmeren.client.gui.ugui;

	/// <summary>
	/// Root of the client's screens under the "Main Canvas", named "JRootPane" so that screens
	/// can be found by path ("JRootPane/...") and the glass pane can push it back. Its content
	/// pane holds one panel per client screen and shows one at a time.
	/// </summary>
	public class JRootPane : RectTransformPanel
	{
		private CardLayoutPanel contentPane;

		/// <summary>
		/// Uses the scene's own "JRootPane" under the main canvas when the scene has one, and
		/// makes a new one otherwise; the caller places it.
		/// </summary>
		public static JRootPane Create()
		{
			JRootPane pane;
			GameObject existing = GameObject.Find("Main Canvas/JRootPane");
			if (existing != null)
			{
				pane = existing.GetComponent<JRootPane>();
				if (pane == null)
				{
					pane = existing.AddComponent<JRootPane>();
				}
			}
			else
			{
				pane = GameObjectUtils.CreateWithComponent<JRootPane>("JRootPane");
			}

			if (pane.contentPane == null)
			{
				pane.contentPane = GameObjectUtils.CreateWithComponent<CardLayoutPanel>("ContentPane");
				pane.RectTransform.AddChildAndReset(pane.contentPane.RectTransform, AnchorVertical.Stretch, AnchorHorizontal.Stretch);
			}
			return pane;
		}

		public CardLayoutPanel GetContentPane()
		{
			return contentPane;
		}
	}
}
