/*
 * Shows a notice of received free coins. Create gets the view from the "dialog_receivedFreeCoins"
 * prefab, fills the localized title, subtitle and button label, and puts the coin count into the
 * body text. Both the OK and close buttons call HideAndDispose.
 */
using com.selmeren.client.gui.ugui;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs.view
{
    public class ReceivedFreeCoinsDialogView : InternalDialog3D
    {
        [SerializeField]
        TextMeshProUGUI textTitle;
        [SerializeField]
        Text coinText;
        [SerializeField]
        Text subTitle;
        [SerializeField]
        TextMeshProUGUI textButton;
        [SerializeField]
        UnityEngine.UI.Button okBtn;
        [SerializeField]
        UnityEngine.UI.Button closeBtn;
        public static ReceivedFreeCoinsDialogView Create(int coins)
        {
            ReceivedFreeCoinsDialogView prefab = Env.GetPrefab2("dialog_receivedFreeCoins", false).GetComponent<ReceivedFreeCoinsDialogView>();
            prefab.textTitle.text = Env.GetString(com.selmeren.client.data.DefaultKeySet.LB_FREE_COINS_DIALOG_TITLE);
            // Every "<coins>" token is replaced with the count, so 50 gives "50". If the localized
            // string has no such token, it is shown as is.
            prefab.coinText.text = Env.GetString(com.selmeren.client.data.DefaultKeySet.LB_FREE_COINS_TEXT).Replace("<coins>", coins.ToString());
            prefab.subTitle.text = Env.GetString(com.selmeren.client.data.DefaultKeySet.LB_FREE_COINS_SUB_TITLE);
            prefab.textButton.text = Env.GetString(com.selmeren.client.data.DefaultKeySet.LB_FREE_COINS_BTN);
            prefab.okBtn.onClick.AddListener(prefab.HideAndDispose);
            prefab.closeBtn.onClick.AddListener(prefab.HideAndDispose);
            return prefab;
        }
    }
}
