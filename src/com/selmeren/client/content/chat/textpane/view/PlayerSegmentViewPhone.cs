/*
 * Turns a text segment label into a bold player-name label. Clicks on the label pass their press
 * position to the PlayerSegment presenter.
 */
using com.selmeren.client.gui.scripts;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.selmeren.client.gui.ugui;
using com.selmeren.util.geom;

namespace com.selmeren.client.content.chat.textpane.view
{
	public class PlayerSegmentViewPhone : TextSegmentViewPhone
	{
		public PlayerSegmentViewPhone(TextSegment presenter) : base(presenter)
		{
		}

		public override object Label
		{
			get
			{
				Text label = (Text)base.Label;
				PointerClickDispatcher pointerClickDispatcher = label.gameObject.AddComponent<PointerClickDispatcher>();
                pointerClickDispatcher.OnClick += OnPointerClick;
                label.font = FontManager.Instance.MyriadProBold;
                return label;
			}
		}
		
		/// <summary>
		/// Truncates the float press position to an integer Point. The presenter must be a
		/// PlayerSegment, or the cast throws.
		/// </summary>
		void OnPointerClick(PointerEventData eventData)
		{
            var pos = eventData.pressPosition;
			Point point = new Point((int)pos.x, (int)eventData.pressPosition.y);

            ((PlayerSegment)presenter).OnPlayerNameClick(point);
		}
		
	}
}
