using System.Collections.Generic;
using com.selmeren.billing;
using com.selmeren.client.gui;
using UnityEngine;

namespace com.selmeren.client.content.dialogs.wallet.view
{
    /// <summary>
    /// The wallet: tabs of coin and VIP products that the store offers.
    /// </summary>
    public interface IWalletDialogView : IInternalDialog
    {
        WalletDialog.dialogs ActiveDialog { get; }

        void Init(WalletDialog presenter);

        void SelmeRenProductAvaliable(Dictionary<string, SelmeRenProduct> products);

        void ProductsUpdatedByStore(Dictionary<string, SelmeRenProduct> products);

        void SetActiveDialog(WalletDialog.dialogs dialog);

        void SetOutOfMoney(bool outOfMoney);

        void AddShopItem(RectTransform item);
    }
}
