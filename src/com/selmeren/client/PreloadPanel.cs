namespace com.selmeren.client
{
	using com.selmeren.util;
	using com.selmeren.client.view;

	/// <summary>
	/// Loading screen: a progress bar (0..100) with a status line below it. Client registers it as
	/// the PRELOAD screen.
	/// </summary>
	public class PreloadPanel : SimplePresenter<IPreloadPanelView>
	{
		public PreloadPanel()
		{
		}

		protected override IPreloadPanelView CreateView()
		{
			return PreloadPanelViewPhone.Create();
		}

		/// <summary>
		/// Prepares the panel for a new loading pass: shown, with its progress bar, from an empty
		/// status.
		/// </summary>
		public void init()
		{
			view.SetVisible(true);
			view.SetProgressbarVisible(true);
			view.SetStatus(string.Empty);
		}

		public void SetValue(int value)
		{
			view.SetValue(value);
		}

		public void SetStatus(string text)
		{
			view.SetStatus(text);
		}

		public void SetProgressbarVisible(bool visible)
		{
			view.SetProgressbarVisible(visible);
		}

		public bool IsVisible()
		{
			return view.IsVisible();
		}
	}
}
