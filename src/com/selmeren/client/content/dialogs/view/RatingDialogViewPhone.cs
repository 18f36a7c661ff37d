/*
 * Runs the phone star-rating dialog in two screens, a rating screen and a thank-you screen. Create
 * gets the view from the "RatingDialog" prefab, fills the localized text for both screens up front
 * and wires the close, continue and send buttons to the presenter. Tapping a star fills the stars
 * up to that one, enables Continue and reports a 1-based rating to the presenter. ShowThankYou
 * then hides the rating screen and shows the thank-you screen.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

namespace com.selmeren.client.content.dialogs.view
{
    public class RatingDialogViewPhone : InternalDialog3D, IRatingDialogView
    {

        [SerializeField]
        Button[] stars;

        [SerializeField]
        private TextMeshProUGUI labelTitle;

        [SerializeField]
        private TextMeshProUGUI labelTitle2;

        [SerializeField]
        private Text labelText;

        [SerializeField]
        private Text labelText2;

        [SerializeField]
        private RectTransform panelStars;

        [SerializeField]
        private RectTransform window;

        [SerializeField]
        Button buttonContinue;

        [SerializeField]
        Button buttonSend;

        [SerializeField]
        Button buttonClose;

        private RatingDialog presenter;

        public static RatingDialogViewPhone Create(RatingDialog presenter)
        {
            var prefab = Env.GetPrefab2("RatingDialog", false).GetComponent<RatingDialogViewPhone>();

            prefab.presenter = presenter;

            prefab.labelTitle.text = Env.GetString(DefaultKeySet.LB_RATING_DIALOG_TITLE);
            prefab.labelText.text = Env.GetString(DefaultKeySet.LB_RATING_DIALOG_TAP_STARS);
            prefab.buttonContinue.SetText(Env.GetString(DefaultKeySet.LB_CONTINUE));

            prefab.labelTitle2.text = Env.GetString(DefaultKeySet.LB_RATING_DIALOG_THANK_YOU);
            prefab.labelText2.text = Env.GetString(DefaultKeySet.LB_RATING_DIALOG_TEXT);
            prefab.buttonSend.SetText(Env.GetString(DefaultKeySet.LB_SEND_FEEDBACK));

            prefab.buttonClose.onClick.AddListener(presenter.OnClose);
            // Continue starts disabled and only setStars enables it, so Submit cannot be clicked
            // before a rating has been chosen.
            prefab.buttonContinue.interactable = false;
            prefab.buttonContinue.onClick.AddListener(presenter.Submit);
            prefab.buttonSend.onClick.AddListener(presenter.SendFeedback);

            for (int i = 0; i < prefab.stars.Length; i++)
            {
                Button button = prefab.stars[i];
                // Each lambda needs its own copy of the index; capturing i directly would give
                // every star the loop's final value, stars.Length.
                int idx = i;
                button.onClick.AddListener(() =>
                {
                    prefab.setStars(idx);
                });
            }

            return prefab;
        }

        /// <summary>
        /// Fills indexes 0..num and empties the rest. For example, tapping the third star (num 2)
        /// fills stars 0-2 and reports rating 3. Picking another star just repaints them and
        /// reports again.
        /// </summary>
        void setStars(int num)
        {
            for (int i = 0; i < stars.Length; i++)
            {
                ((MultiImage)stars[i].image).SetSpriteName(i > num ? "icon_rating_star_empty" : "icon_rating_star_filled");
            }
            buttonContinue.interactable = true;
            presenter.OnSetRating(num + 1);
        }

        public void ShowThankYou()
        {
            // Swaps the rating screen's controls for the thank-you ones and sets the window height
            // to 340. The thank-you texts were already filled in Create.
            window.SetHeight(340);
            labelTitle.SetVisible(false);
            labelText.SetVisible(false);
            buttonContinue.SetVisible(false);
            panelStars.SetVisible(false);

            labelTitle2.SetVisible(true);
            labelText2.SetVisible(true);
            buttonSend.SetVisible(true);
        }
    }
}
