/*
 * Asks the player to rate the app and routes the answer. Ratings of 4 or 5 open the store page;
 * lower ones switch the dialog into a feedback mode that offers to send an email. Every way out,
 * whether closing, rating or sending feedback, goes through HideAndDispose, which saves a per-user
 * flag so the popup is not offered again. Each exit also reports a rating event to tracking.
 */
using com.selmeren.client.content.dialogs.view;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking.aws;

using UnityEngine;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs
{
    public class RatingDialog : SimplePresenter<IRatingDialogView>
    {
        /// <summary>
        /// Last value from OnSetRating. It stays 0 if Submit is pressed before any rating is set,
        /// which takes the feedback branch.
        /// </summary>
        private int rating;
        private bool feedBackMode;
        
        public RatingDialog()
        {
        }

        protected override IRatingDialogView CreateView()
        {
            return RatingDialogViewPhone.Create(this);
        }
        
        public void Show()
        {
            view.Show();
        }

        public void OnClose()
        {
            HideAndDispose();
            
            // In feedback mode the chosen rating is reported with the decline; a plain close
            // reports -1 as the rating.
            if(feedBackMode)
            {            
                TrackerAWS.RatingDialogEvent(Evt.DONT_SEND_FEEDBACK, rating);
            }
            else
            {
                TrackerAWS.RatingDialogEvent(Evt.CLOSE, -1);
            }
        }
		
        void HideAndDispose()
        {
            Env.SetUserValue(DefaultKeySet.USER_CFG_DONT_SHOW_RATING_POPUP, true);
            
            view.HideAndDispose();
        }
		
        public void OnSetRating(int rating)
        {
            this.rating = rating;
        }
		
        public void Submit()
        {
            // For example, 4 and 5 go to the store, while 3 or lower shows the thank-you view and
            // waits for SendFeedback or OnClose.
            if(rating > 3)
            {
                Application.OpenURL("market://details?id=com.selmeren.bingotournament");
                
                HideAndDispose();
                TrackerAWS.RatingDialogEvent(Evt.RATE, rating);
            }
            else
            {
                feedBackMode = true;
                view.ShowThankYou();
            }
        }
		
        public void SendFeedback()
        {
            HideAndDispose();
            
            // create subject message
            string subject = Env.GetString(DefaultKeySet.LB_GAME_NAME) + " Feedback "
                           + "Version: 22.3.8-Build20161220-5967a";
            
            // Opens the email composer with an empty body for the player to fill in.
            EtceteraAndroid.showEmailComposer(
                "support@feedback.example", 
                subject, 
                string.Empty, 
                true
            );
            
            TrackerAWS.RatingDialogEvent(Evt.SEND_FEEDBACK, rating);
        }
    }
}
