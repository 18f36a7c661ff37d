/*
 * Fills the daily gift error panel with a localized message and wires both buttons to close the
 * presenter.
 */
using com.selmeren.client.content.dialogs.gift;
using com.selmeren.client.content.dialogs.gift.view;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using com.selmeren.util;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.data;
using TMPro;

namespace com.selmeren.client.content.dialogs.gift.view
{
    public class GiftDialogViewErrorPhone : MonoBehaviour {

    	public TextMeshProUGUI dialogTitle;
    	public TextMeshProUGUI errorTextTitle;
    	public TextMeshProUGUI thanksBtnLbl;
    	public Text errorText;
        public Button thanksBtn;
        public Button closeBtn;

        public void Create(GiftDialogViewPhone mainView, SGifts.DailyGiftError msg)
        {
            gameObject.SetActive(true);

            // The message key is LB_ joined with errorLangId.
            string text = Env.GetString(DefaultKeySet.LB_ + msg.errorLangId);

            // Each variable replaces its "%name%" placeholder. The value is itself localized
            // through the LB_ prefix when isLangId is set. For example, an entry "days" with plain
            // value "3" turns "%days%" into "3".
            foreach (string varKey in msg.errorVars.Keys)
            {
                SGifts.ErrorVarValue value = msg.errorVars[varKey];
                text = text.Replace("%" + varKey + "%", value.isLangId ? Env.GetString(DefaultKeySet.LB_ + value.value) : value.value);
            }

            thanksBtnLbl.text = Env.GetString(DefaultKeySet.LB_OK);
            errorText.text = text;
            thanksBtn.onClick.AddListener(() =>
            {
                mainView.GetPresenter().Hide();
            });
            closeBtn.onClick.AddListener(() =>
            {
                mainView.GetPresenter().Hide();
            });
            errorTextTitle.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_ERROR_TITLE_CONTAINER);
            dialogTitle.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_DAILY_GIFT);
        }
    }
}
