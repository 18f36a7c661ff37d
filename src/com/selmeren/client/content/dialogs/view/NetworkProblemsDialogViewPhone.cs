/*
 * Phone dialog for connection recovery: Create loads the prefab, sets the four localized texts and
 * routes the retry button to the presenter's lostFailedButtonAction delegate. SetState toggles the
 * texts, checkmark, spinner, background and retry button for each state, and Dispose hides and
 * disposes the dialog. The inline banner creates this dialog on failure and calls SetState and
 * ForceShow on it.
 */
using System.Diagnostics.CodeAnalysis;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.gui.ugui;
using TMPro;

namespace com.selmeren.client.content.dialogs.view
{
    public class NetworkProblemsDialogViewPhone : InternalDialog3D
        , INetworkProblemsDialogView
        , IView
    {
        [SerializeField]
        private Text succeededText;
        [SerializeField]
        private Text failedText;
        [SerializeField]
        private Text tryingText;
        [SerializeField]
        private GameObject reconnectButtonGO;
        [SerializeField]
        private Button reconnectButton;
        [SerializeField]
        private TextMeshProUGUI reconnectButtonText;
        [SerializeField]
        private Image checkmarkImage;
        [SerializeField]
        private GameObject loadingAnimation;
        [SerializeField]
        private Image backgroundImage;

        private NetworkProblemsDialog presenter;

        /// <summary>
        /// Only forces the dialog visible; callers set the widgets through SetState, as the inline
        /// banner does before ForceShow.
        /// </summary>
        void INetworkProblemsDialogView.Show(NetworkProblemsDialog.NetworkProblemsState state)
        {
            this.ForceShow();
        }

        public static NetworkProblemsDialogViewPhone Create(NetworkProblemsDialog presenter)
        {
            var go = Env.GetPrefab2("NetworkProblemsDialog/NetworkProblemsDialog", false);
            NetworkProblemsDialogViewPhone view = go.GetComponent<NetworkProblemsDialogViewPhone>();
            view.presenter = presenter;
            // The click goes through a local method that reads the presenter's delegate at click
            // time, so a delegate assigned after creation is still the one used.
            view.reconnectButton.onClick.AddListener(()=> { view.lostFailedButtonAction();});
            view.reconnectButtonText.text = Env.GetString(data.DefaultKeySet.LB_CONNECTION_PROBLEM_TRY_AGAIN);
            view.failedText.text = Env.GetString(data.DefaultKeySet.LB_CONNECTION_PROBLEM_FAILED_MSG);
            view.succeededText.text = Env.GetString(data.DefaultKeySet.LB_CONNECTION_PROBLEM_RESTORED);
            view.tryingText.text = Env.GetString(data.DefaultKeySet.LB_CONNECTION_PROBLEM_RECONNECT);
            return view;
        }

        private void lostFailedButtonAction()
        {
            presenter.lostFailedButtonAction.Invoke();
        }

        public void SetState(NetworkProblemsDialog.NetworkProblemsState state)
        {
            // Each handled state enables exactly one of the three texts: trying with the spinner,
            // succeeded with the checkmark and background, and failed with the background and
            // retry button. The connecting state has no case, so it leaves the widgets as they
            // were.
            switch (state)
            {
                case (NetworkProblemsDialog.NetworkProblemsState.problemDetected):
                    succeededText.enabled = false;
                    failedText.enabled = false;
                    tryingText.enabled = true;
                    reconnectButtonGO.SetActive(false);
                    checkmarkImage.enabled = false;
                    loadingAnimation.SetActive(true);
                    backgroundImage.enabled = false;
                    break;
                case (NetworkProblemsDialog.NetworkProblemsState.reconnected):
                    succeededText.enabled = true;
                    failedText.enabled = false;
                    tryingText.enabled = false;
                    reconnectButtonGO.SetActive(false);
                    checkmarkImage.enabled = true;
                    loadingAnimation.SetActive(false);
                    backgroundImage.enabled = true;
                    break;
                case (NetworkProblemsDialog.NetworkProblemsState.failed):
                    succeededText.enabled = false;
                    failedText.enabled = true;
                    tryingText.enabled = false;
                    reconnectButtonGO.SetActive(true);
                    checkmarkImage.enabled = false;
                    loadingAnimation.SetActive(false);
                    backgroundImage.enabled = true;
                    break;

            }
        }

        public void ShowTimer(int time)
        {
        }

        public void HideTimer()
        {
        }

        public void Dispose()
        {
            // Routes the interface's Dispose to the dialog base's HideAndDispose, which the inline
            // banner relies on when it replaces a failure dialog.
            HideAndDispose();
        }

        public override bool keepOnReconnect()
        {
            // Returning true asks the dialog base to keep this dialog on reconnect.
            return true;
        }
    }
}
