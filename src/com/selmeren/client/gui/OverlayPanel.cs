/*
 * Presenter for a modal dialog with a title, text and buttons, whose view is built by
 * OverlayPanelViewPhone. Showing goes through the OverlayManager queue: showPanel only enqueues
 * the panel, and the manager calls showPanelImpl when the panel reaches the head. A button click
 * posts the message and runs the action stored at that button's index, then hides the panel, which
 * lets the manager show the next queued one.
 */
namespace com.selmeren.client.gui
{
	using System;
	using com.selmeren.client.data;
	using com.selmeren.nio;
	using com.selmeren.client.gui.view;
	using com.selmeren.util;

	public class OverlayPanel : SimplePresenter<IOverlayPanelView>
	{
		/// <summary>
		/// Colour codes for the entries of buttonsColors.
		/// </summary>
		public const int BUTTON_GREEN = 0;
		public const int BUTTON_RED = 1;
		public const int BUTTON_BLUE = 2;
		public const int BUTTON_ORANGE = 3;
		public const int BUTTON_DARKBLUE = 4;
		public const int BUTTON_GRAY = 5;

		/// <summary>
		/// Colours of the answer buttons of a question: yes green, no red.
		/// </summary>
		public const int ID_YES = BUTTON_GREEN;
		public const int ID_NO = BUTTON_RED;

		protected string title;
		protected Msg[] messages;
		protected Action[] actions;

		private readonly int id;
		protected bool _isShown;
		private bool ingame;
		private bool onTop;

		/// <summary>
		/// Builds a panel with a single OK button, id 0, and no messages or actions.
		/// </summary>
		public OverlayPanel(string title, string content, int width)
			: this(0, title, content, new string[] {Env.GetString(DefaultKeySet.LB_OK)}, null, width, null, null)
		{
		}

		public OverlayPanel(string title, string content, string[] buttons, Msg[] messages, int width, int[] buttonsColors = null, Action[] actions = null)
			: this(0, title, content, buttons, messages, width, buttonsColors, actions)
		{
		}

		public OverlayPanel(int id, string title, string content, string[] buttons, Msg[] messages, int width,
			int[] buttonsColors = null, Action[] actions = null)
		{
			this.id = id;
			this.title = title;
			this.messages = messages;
			this.actions = actions;
			this.view.SetData(title, content, buttons, width, buttonsColors);
		}

		public static OverlayPanel Create(string titleKey, string contentKey, string[] buttonsKeys, 
			int[] buttonsColors = null, Msg[] messages = null, Action[] actions = null, int width = 260)
		{
			// Each button key is resolved through Env.GetString; a null or empty title key gives
			// an empty title.
			string[] buttons = new string[buttonsKeys.Length];
			for (int i = 0; i < buttonsKeys.Length; i++)
			{
				buttons[i] = Env.GetString(buttonsKeys[i]);
			}
			return new OverlayPanel(!string.IsNullOrEmpty(titleKey) ? Env.GetString(titleKey) : string.Empty, Env.GetString(contentKey),
				buttons, messages, width, buttonsColors, actions);
		}
		
		protected override IOverlayPanelView CreateView()
		{
			return OverlayPanelViewPhone.Create(this);
		}

		public int getID()
		{
			return id;
		}
		
		public virtual void showPanel(bool onTop = false)
		{
			_isShown = true;
			this.onTop = onTop;
			Env.GetOverlayManager().safetyShow(this);
		}
		
		protected internal virtual void showPanelImpl()
		{
			// Passes the onTop flag that was given to showPanel on to the view.
			View.Show(onTop);
			showNotify();
		}

		public virtual void hidePanel()
		{
			View.Hide();
			// safetyHide may show the next queued panel at once.
			Env.GetOverlayManager().safetyHide(this);
			_isShown = false;
		}

		protected virtual void showNotify()
		{
			
		}

		public virtual bool isShown()
		{
			return _isShown;
		}

		public bool isIngame()
		{
			return ingame;
		}

		public void setIngame(bool ingame)
		{
			this.ingame = ingame;
		}

		public virtual void ButtonClick(int buttonId)
		{
			// buttonId indexes messages and actions as parallel arrays; each entry is used only if
			// its array is long enough, the entry is non-null and the client has a listener.
			if (messages != null && messages.Length > buttonId && messages[buttonId] != null && Env.GetClient().listener != null)
			{
				Env.GetClient().addMsg(messages[buttonId]);
			}

			if (actions != null && actions.Length > buttonId && actions[buttonId] != null && Env.GetClient().listener != null)
			{
				actions[buttonId]();
			}

			this.hidePanel();
		}
	}
}
