/*
 * Presenter for the out-of-money overlay that shows the view and reports the user's actions to
 * tracking.
 */
using com.selmeren.client.content.dialogs.view;

namespace com.selmeren.client.content.dialogs {
	public class OutOfMoneyOverlay: com.selmeren.util.SimplePresenter<com.selmeren.client.content.dialogs.view.IOutOfMoneyOverlayView> {
		
	    /// <summary>
	    /// Action names passed to TrackEvent for closing, showing and opening the wallet.
	    /// </summary>
	    public const string CLOSE_KONTAGENT_ACTION = "CLOSE";
		public const string SHOW_KONTAGENT_ACTION = "SHOW";
		public const string WALLET_KONTAGENT_ACTION = "WALLET";
		
        private readonly string trackEvent;

		public OutOfMoneyOverlay(string trackEvent = null)
		{
			this.trackEvent = trackEvent;
		}

        protected override IOutOfMoneyOverlayView CreateView()
		{
			return new OutOfMoneyOverlayViewPhone(this);
		}
		
		public void Show()
		{
			View.Show();
		}
		
		/// <summary>
		/// A no-credits press is recorded whenever noCredits is set. The overlay event is sent only
		/// when the constructor was given a track event name, so a null name turns that tracking
		/// off.
		/// </summary>
		public void TrackEvent( string actionName, bool noCredits = false )
		{
			if(noCredits)
			{
				data.tracking.Tracker.globalNoCreditsButtonPress();
			}
			
			if(trackEvent != null)
			{
				data.tracking.Tracker.outOfMoneyOverlay(trackEvent, actionName);
			}
		}
	}
}
