/*
 * Shows overlay panels one at a time. Panels queue in the order they are requested, only the head
 * of the queue is displayed, and the next one appears when the displayed one is hidden.
 */
namespace com.selmeren.client.gui
{
	using System;
	using System.Collections.Generic;

	public sealed class OverlayManager
	{
		private readonly List<OverlayPanel> query;
		private OverlayPanel onTop;

		public OverlayManager ()
		{
			this.query = new List<OverlayPanel> (5);
		}

		public void safetyShow (OverlayPanel overlay)
		{
			// A panel that is already queued is ignored; a new one waits unless nothing is
			// displayed.
			if (!query.Contains (overlay)) {
				query.Add (overlay);
				if (onTop == null) {
					onTop = query [0];
					onTop.showPanelImpl ();					
				}
			}
		}

		public void safetyHide (OverlayPanel overlay)
		{
			query.Remove (overlay);
			if (onTop == overlay) {
				if (query.Count > 0) {
					onTop = query [0];
					onTop.showPanelImpl ();
				} else {
					onTop = null;
				}
			}
		}

		public void removeAll ()
		{
			// The queue is cleared first, so the hidePanel call back into safetyHide finds no
			// panel to show next.
			query.Clear ();
			if (onTop != null) {
				onTop.hidePanel ();
				onTop = null;
			}
		}

		/// <summary>
		/// In-game panels are dropped from the queue. If the visible panel is in-game it is hidden,
		/// and the next queued panel is shown.
		/// </summary>
		public void hideIngameOverlays ()
		{
			query.RemoveAll (delegate (OverlayPanel panel) {
				return panel.isIngame ();
			});
			if (onTop != null && onTop.isIngame ()) {
				OverlayPanel hidden = onTop;
				// onTop is cleared before hidePanel, so hidePanel's call back into safetyHide
				// finds neither the panel in the queue nor a match with onTop, and does nothing.
				onTop = null;
				hidden.hidePanel ();
				if (onTop == null && query.Count > 0) {
					onTop = query [0];
					onTop.showPanelImpl ();
				}
			}
		}
	}
}
