/*
 * Age check dialog. Create takes the view from its prefab and assigns the AgeVerificationDialog
 * presenter. It fills the title, text, error and button label from localized strings, wires the
 * button and sets a number pad keyboard. In the error and button strings, every "<age>" is
 * replaced by the MIN_AGE_TO_PLAY string. A button press hands the raw input text to the
 * presenter, and ShowError and Clear let it show the error or hide it and empty the field.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using com.selmeren.util;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;

namespace com.selmeren.client.content.dialogs.view
{
    public class AgeVerificationDialogView : InternalDialog3D
    {
        [SerializeField]
        private TextMeshProUGUI textTitle;
        [SerializeField]
        private TextMeshProUGUI text;
        [SerializeField]
        private TextMeshProUGUI textError;
        [SerializeField]
        private TextMeshProUGUI textButton;
        [SerializeField]
        private InputField inputField;
        [SerializeField]
        private Button button;

        /// <summary>
        /// Assigned only in Create, before the button listener that reads it is added.
        /// </summary>
        private AgeVerificationDialog presenter;

        public static AgeVerificationDialogView Create(AgeVerificationDialog presenter)
        {
            AgeVerificationDialogView ageVerificationDialogView = Env.GetPrefab2("AgeVerificationDialog").GetComponent<AgeVerificationDialogView>();
            ageVerificationDialogView.presenter = presenter;
            ageVerificationDialogView.textTitle.text = Env.GetString(DefaultKeySet.LB_AGE_VERIFICATION_DIALOG_TITLE);
            ageVerificationDialogView.text.text = Env.GetString(DefaultKeySet.LB_AGE_VERIFICATION_DIALOG_TEXT);
            ageVerificationDialogView.textError.text = Env.GetString(DefaultKeySet.LB_AGE_VERIFICATION_DIALOG_ERROR)
                .Replace("<age>", Env.GetString(DefaultKeySet.MIN_AGE_TO_PLAY));
            ageVerificationDialogView.textButton.text = Env.GetString(DefaultKeySet.LB_AGE_VERIFICATION_DIALOG_TEXT_BUTTON)
                .Replace("<age>", Env.GetString(DefaultKeySet.MIN_AGE_TO_PLAY));
            ageVerificationDialogView.button.onClick.AddListener(ageVerificationDialogView.onButtonClick);
            // NumberPad only selects the on-screen keyboard. The text reaches the presenter
            // unparsed and untrimmed, so it may be empty or contain other characters.
            ageVerificationDialogView.inputField.keyboardType = TouchScreenKeyboardType.NumberPad;
            return ageVerificationDialogView;
        }

        private void onButtonClick()
        {
            presenter.OnButtonClick(inputField.text);
        }

        public void ShowError()
        {
            textError.SetVisible(true);
        }

        public void Clear()
        {
            textError.SetVisible(false);
            inputField.text = string.Empty;
        }
    }
}
