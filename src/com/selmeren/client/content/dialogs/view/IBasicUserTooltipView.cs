using com.selmeren.client.data.player;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.view
{
    /// <summary>
    /// The tooltip about a player, with the actions that can be taken on that player.
    /// </summary>
    public interface IBasicUserTooltipView : IView
    {
        void Show();

        void Hide();

        bool IsShowing();

        void SetVipInfo(BasicPlayer p, bool svip, bool vip, bool gameButtonsVisible);

        void SetSavingsBalance(long value);

        void SetPlayerInfo(BasicPlayer p, bool showBalance, bool statusMsgEditable);

        void HideAllButtons();

        void SetBuddyInfo(bool add, bool remove);

        void SetIgnoreInfo(bool ignoring);

        void ShowGameButtons(bool inviteVisible, bool snoopVisible, bool joinVisible);
    }
}
