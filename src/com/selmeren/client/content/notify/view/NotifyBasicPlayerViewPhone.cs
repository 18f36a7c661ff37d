/*
 * Builds and lays out a phone notification card for one player. CreateView takes the
 * NotifyBasicPlayerViewPhone component from the prefab that Env.GetPrefab2 returns and links it to
 * its Notify presenter. It then fills the spec icon, avatar and name from the BasicPlayer and
 * makes the close button call presenter.hideNotify. Callers later pick a button layout with
 * SwitchViewState. That layout also sets the inherited LayoutElement's preferred height, which
 * getHeight reports.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;

namespace com.selmeren.client.content.notify.view {
    
    public class NotifyBasicPlayerViewPhone : NotifyViewPhone
    {
        [SerializeField]
        private Button CloseButton = null;

        [SerializeField]
        public AvatarImageSquare AvatarImage = null;

        [SerializeField]
        private SpecIconImage SpecIcon = null;

        [SerializeField]
        private TextMeshProUGUI ProfileName = null;

        [SerializeField]
        public TextMeshProUGUI Action = null;

        [SerializeField]
        public TextMeshProUGUI Message = null;

        [SerializeField]
        private GameObject ButtonsContainer = null;

        [SerializeField]
        public Button GreenButton = null;
        [SerializeField]
        public Button RedButton = null;
        [SerializeField]
        public Button BlueButton = null;
        [SerializeField]
        public TextMeshProUGUI GreenButtonText = null;
        [SerializeField]
        public TextMeshProUGUI RedButtonText = null;
        [SerializeField]
        public TextMeshProUGUI BlueButtonText = null;

        /// <summary>
        /// Each value selects, in SwitchViewState, whether the buttons row shows and which of the
        /// green, red and blue buttons are active.
        /// </summary>
        public enum viewState
        {
              withoutButtons
            , oneGreenButton
            , oneRedButton
            , twoButtons
            , threeButtons
        }

        /// <summary>
        /// smallHeight is used only when the buttons row is hidden, and normalHeight for every
        /// state that has buttons. Both are written to LayoutElement.preferredHeight.
        /// </summary>
        private const int smallHeight = 110;
        private const int normalHeight = 170;

        /// <summary>
        /// Only the icon, avatar, name and close action are set here. Action, Message, the three
        /// buttons and their texts are public so the caller can fill them. The close delegate
        /// captures the presenter argument.
        /// </summary>
        public static NotifyBasicPlayerViewPhone CreateView(Notify presenter, BasicPlayer player)
        {
            GameObject prefab = Env.GetPrefab2("NotifyBasicPlayer", false).gameObject;
            var view = prefab.GetComponent<NotifyBasicPlayerViewPhone>();
            view.viewPresenter = presenter;

            player.ApplyIcon(view.SpecIcon);
            player.ApplyAvatar(view.AvatarImage);
            
            view.ProfileName.text = player.Name;

            view.CloseButton.onClick.AddListener(delegate {
                presenter.hideNotify();
            });

            return view;
        }

        /// <summary>
        /// withoutButtons hides only the container and leaves each button's own active flag as it
        /// was. Every other state sets all three buttons explicitly, so switching between states
        /// never leaves a stale button. For example, twoButtons shows green and red, hides blue and
        /// sets the height to 170. An unknown value reaches default and changes nothing.
        /// </summary>
        public void SwitchViewState(viewState state)
        {
            switch (state)
            {
                case viewState.withoutButtons:
                    ButtonsContainer.SetActive(false);
                    LayoutElement.preferredHeight = smallHeight;
                    break;
                case viewState.oneGreenButton:
                    ButtonsContainer.SetActive(true);
                    LayoutElement.preferredHeight = normalHeight;
                    this.GreenButton.gameObject.SetActive(true);
                    this.RedButton.gameObject.SetActive(false);
                    this.BlueButton.gameObject.SetActive(false);
                    break;
                case viewState.oneRedButton:
                    ButtonsContainer.SetActive(true);
                    LayoutElement.preferredHeight = normalHeight;
                    this.GreenButton.gameObject.SetActive(false);
                    this.RedButton.gameObject.SetActive(true);
                    this.BlueButton.gameObject.SetActive(false);
                    break;
                case viewState.twoButtons:
                    ButtonsContainer.SetActive(true);
                    LayoutElement.preferredHeight = normalHeight;
                    this.GreenButton.gameObject.SetActive(true);
                    this.RedButton.gameObject.SetActive(true);
                    this.BlueButton.gameObject.SetActive(false);
                    break;
                case viewState.threeButtons:
                    ButtonsContainer.SetActive(true);
                    LayoutElement.preferredHeight = normalHeight;
                    this.GreenButton.gameObject.SetActive(true);
                    this.RedButton.gameObject.SetActive(true);
                    this.BlueButton.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
        }
    }
}
