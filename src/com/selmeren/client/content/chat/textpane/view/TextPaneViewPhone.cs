/*
 * Makes a chat pane a Unity UI object: Create adds a canvas group, a vertical layout group and,
 * unless a subclass turns it off, a content size fitter. Paragraph views parented by Add and
 * AddFirst then stack from the top, and the pane resizes to fit them. The virtual hooks let
 * subclasses change the padding, the layout and the fitting.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.geom;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.chat.textpane.view
{
	/// <summary>
	/// Text pane of the phone chat: the paragraph views stacked by a vertical layout, the pane
	/// growing with its content. Panes that share a scroll view are hidden through their canvas
	/// group.
	/// </summary>
	public class TextPaneViewPhone : RectTransformPanel, ITextPaneView
	{
		private const int PADDING = 4;

		protected TextPane presenter;

		/// <summary>
		/// Outer width of the pane; GetWidth takes the padding off both sides, so a width of 300
		/// gives 292.
		/// </summary>
		private int width;

		public TextPaneViewPhone()
		{
		}

		public static T Create<T>(TextPane presenter) where T : TextPaneViewPhone
		{
			T view = GameObjectUtils.CreateWithComponent<T>();
			view.presenter = presenter;
			view.width = presenter.CHAT_SIZE;
			// With a top-left pivot, a height change from the fitter keeps the top edge in place
			// and the pane grows downward.
			view.RectTransform.pivot = Pivot2.TopLeft;
			view.gameObject.AddComponent<CanvasGroup>();
			view.InitLayout(view.gameObject.AddComponent<VerticalLayoutGroup>());
			if (view.UseContentSizeFitter())
			{
				view.gameObject.AddComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
			}
			return view;
		}

		protected virtual bool UseContentSizeFitter()
		{
			return true;
		}

		protected virtual void InitLayout(VerticalLayoutGroup layout)
		{
			int padding = GetPadding();
			layout.padding = new RectOffset(padding, padding, padding, padding);
			layout.childAlignment = TextAnchor.UpperLeft;
			layout.childForceExpandWidth = false;
			layout.childForceExpandHeight = false;
		}

		protected virtual int GetPadding()
		{
			return PADDING;
		}

		public virtual bool IsHybrid()
		{
			return false;
		}

		public void Add(IParagraphView paragraph)
		{
			// The cast throws if the view is not a Component; the local placement is kept so the
			// layout group can position the view.
			Transform t = ((Component) paragraph).transform;
			t.SetParent(RectTransform, false);
			t.SetAsLastSibling();
		}

		public void AddFirst(IParagraphView paragraph)
		{
			Transform t = ((Component) paragraph).transform;
			t.SetParent(RectTransform, false);
			t.SetAsFirstSibling();
		}

		public void Remove(IParagraphView paragraph)
		{
			Component c = (Component) paragraph;
			// Unity's equality makes a destroyed component equal null, so a view that was already
			// removed is ignored.
			if (c == null)
			{
				return;
			}
			// The view is unparented first because Destroy waits for the end of the frame; this
			// way it leaves the layout at once.
			c.transform.SetParent(null, false);
			Object.Destroy(c.gameObject);
		}

		public void Clear()
		{
			// Goes backwards because each unparented child drops out of the list and shifts the
			// later indexes down.
			for (int i = RectTransform.childCount - 1; i >= 0; i--)
			{
				Transform child = RectTransform.GetChild(i);
				child.SetParent(null, false);
				Object.Destroy(child.gameObject);
			}
		}

		public int GetHeight()
		{
			// Sums only the paragraphs' own heights, without the padding; other children are
			// skipped.
			int height = 0;
			foreach (Transform child in RectTransform)
			{
				IParagraphView paragraph = child.GetComponent<RectTransformPanel>() as IParagraphView;
				if (paragraph != null)
				{
					height += paragraph.GetHeight();
				}
			}
			return height;
		}

		public int GetWidth()
		{
			return width - 2 * GetPadding();
		}

		public void SetSize(int width, int height)
		{
			this.width = width;
			// When the fitter is on, it owns the height, so the height argument is ignored and
			// only the width changes.
			RectTransform.sizeDelta = new Vector2(width, UseContentSizeFitter() ? RectTransform.sizeDelta.y : height);
		}

		/// <summary>
		/// Opens the tooltip of the player whose name was clicked (kept in USER_POPUP_TARGET).
		/// </summary>
		public void ShowPlayerNamePopup(Point locationOnScreen)
		{
			string name = Env.GetString(DefaultKeySet.USER_POPUP_TARGET);
			if (!string.IsNullOrEmpty(name))
			{
				Env.GetClient().contentPane.showUserTooltip(locationOnScreen.x, locationOnScreen.y, name, false, true);
			}
		}

		public void Destroy()
		{
			if (!this.IsNullOrDestroyed())
			{
				Object.Destroy(gameObject);
			}
		}
	}
}
