/*
 * View for the add-friend box. Create does not instantiate anything: it takes the component
 * already on the parent list's GameObject, fills in localized labels and wires the add button to
 * the presenter. Show and Hide toggle the GameObject and keep isShowing in step. The error label
 * is shown with text or cleared and disabled.
 */
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using com.selmeren.client.list.view;
using com.selmeren.client.data;

namespace com.selmeren.client.phone.view {
    public class FriendSearchingDialogView : MonoBehaviour, IView {

        [SerializeField] private TextMeshProUGUI searchingTitle;
        [SerializeField] private Text searchingText;
        [SerializeField] private InputField searchingInput;
        [SerializeField] private Button addButton;
        [SerializeField] private TextMeshProUGUI addButtonText;
        [SerializeField] private Text errorMessage;

        public FriendSearchingDialog presenter;

        private static GameObject prefab;

        /// <summary>
        /// Changes only through Show and Hide here, so it does not see the GameObject being
        /// activated any other way.
        /// </summary>
        private bool isShowing;

        /// <summary>
        /// Expects the component to already be on parentView's GameObject. Each call adds another
        /// click listener, so calling it twice on the same object sends AddBuddy twice per click.
        /// </summary>
        public static FriendSearchingDialogView Create(FriendSearchingDialog presenter, CachedScrollListView parentView) {
            FriendSearchingDialogView view = parentView.gameObject.GetComponent<FriendSearchingDialogView>();
            view.addButtonText.text = Env.GetString(DefaultKeySet.LB_ADD);
            view.addButton.onClick.AddListener(delegate { view.AddBuddy(); });
            view.presenter = presenter;
            view.searchingInput.placeholder.SetText(Env.GetString(DefaultKeySet.LB_SEARCH));
            return view;
        }

        public void Show() {
            gameObject.SetActive(true);
            isShowing = true;
        }

        public bool IsShowing() {
            return isShowing;
        }

        public void Hide() {
            gameObject.SetActive(false);
            isShowing = false;
        }

        private void AddBuddy() {
            // Passes the raw input text; the presenter handles empty names and names already on
            // the buddy list.
            presenter.AddBuddy(searchingInput.text);
        }

        public void HideAddBuddyErrorMessage() {
            // The text is emptied as well as the label disabled.
            errorMessage.text = string.Empty;
            errorMessage.enabled = false;
        }

        public void ShowAddBuddyErrorMessage(string message) {
            errorMessage.text = message;
            errorMessage.enabled = true;
        }
    }
}
