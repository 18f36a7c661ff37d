/*
 * Phone view for the app-update prompt. Create gets the view from the "UpdateDialog" prefab, gives
 * the dialog title and the update button the same localized label, and wires the update and
 * play-without-update buttons to the presenter. Show then sets the caller's header, title and body
 * text, hides the skip option when the update is forced, and displays the dialog.
 */
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.data;
using com.selmeren.util;
using TMPro;

namespace com.selmeren.client.content.dialogs.view
{
    public class UpdateDialogViewPhone : InternalDialog3D, IUpdateDialogView
    {
        [SerializeField]
        private TextMeshProUGUI dialogTitle;

        [SerializeField]
        private TextMeshProUGUI greetingText;

        [SerializeField]
        private TextMeshProUGUI titleText;

        [SerializeField]
        private TextMeshProUGUI infoText;

        [SerializeField]
        private TextMeshProUGUI withoutButtonText;

        [SerializeField]
        private TextMeshProUGUI updateButtonText;

        [SerializeField]
        Button withoutButton;

        [SerializeField]
        Button updateButton;

        /// <summary>
        /// This GameObject is toggled by Show. It is a separate field from withoutButton, which is
        /// the Button used for click wiring.
        /// </summary>
        [SerializeField]
        GameObject withouUpdateButton;

        public static UpdateDialogViewPhone Create(UpdateDialog presenter)
        {
            var prefab = Env.GetPrefab2("UpdateDialog", false);
            var view = prefab.GetComponent<UpdateDialogViewPhone>();

            view.dialogTitle.text =  Env.GetString(DefaultKeySet.LB_UPDATE);
            view.updateButtonText.text = Env.GetString(DefaultKeySet.LB_UPDATE);
            view.updateButton.onClick.AddListener(presenter.Update);
            view.withoutButtonText.text = Env.GetString(DefaultKeySet.LB_PLAY_WITHOUT_UPDATE);
            view.withoutButton.onClick.AddListener(presenter.NoUpdate);

            return view;
        }

        public void Show(string header, string title, string body, bool isForceUpdate)
        {
            greetingText.text = header;
            titleText.text = title;
            infoText.text = body;
            // When isForceUpdate is true, this is deactivated, leaving the update button as the
            // only choice.
            withouUpdateButton.SetActive(!isForceUpdate);
            // Calls the parameterless Show only after all texts and visibility are set.
            Show();
        }
    }
}
