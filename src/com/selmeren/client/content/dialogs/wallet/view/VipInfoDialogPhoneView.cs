/*
 * View of the VIP info dialog, loaded from its prefab by Create and filled by Init. Init puts
 * localized strings into the title and the VIP and SuperVIP labels and texts, and routes the close
 * button to the presenter. Create does not call Init; the presenter does so after creating the
 * view.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs.wallet.view
{
    public class VipInfoDialogPhoneView : InternalDialog3D
    {
        [SerializeField] private Button close;
        [SerializeField] private TextMeshProUGUI title;
        [SerializeField] private TextMeshProUGUI vipLabel;
        [SerializeField] private TextMeshProUGUI sVipLabel;
        [SerializeField] private TextMeshProUGUI vipText;
        [SerializeField] private TextMeshProUGUI sVipText;

        private VipInfoDialogPhone presenter;

        public static VipInfoDialogPhoneView Create()
        {
            VipInfoDialogPhoneView vipInfoDialogPhoneView =
                Env.GetPrefab2("PaymentDialog/VipInfoDialog", false).GetComponent<VipInfoDialogPhoneView>();
            return vipInfoDialogPhoneView;
        }

        public void Init(VipInfoDialogPhone presenter)
        {
            this.presenter = presenter;
            // The close button calls the presenter's close, which hides this view.
            close.onClick.AddListener(presenter.close);
            title.text = Env.GetString(DefaultKeySet.LB_VIP_INFO_DIALOG_TITLE);
            vipLabel.text = Env.GetString(DefaultKeySet.LB_VIP_UPPERTEXT);
            sVipLabel.text = Env.GetString(DefaultKeySet.LB_SUPERVIP_UPPERTEXT);
            vipText.text = Env.GetString(DefaultKeySet.LB_VIP_INFO_DIALOG_VIP_TEXT);
            sVipText.text = Env.GetString(DefaultKeySet.LB_VIP_INFO_DIALOG_SVIP_TEXT);
        }
    }
}
