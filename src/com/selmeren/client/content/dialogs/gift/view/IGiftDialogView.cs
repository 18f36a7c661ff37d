using com.selmeren.client.gui;
using com.selmeren.client.nio.cmd;

namespace com.selmeren.client.content.dialogs.gift.view
{
    /// <summary>
    /// The gift overlay, which shows one of three layouts: the daily gift, its error, or a
    /// generic gift.
    /// </summary>
    public interface IGiftDialogView : IInternalDialog
    {
        void GiftOverlayViewDailyGift(SGifts.DailyGift msg);

        void GiftOverlayViewDailyGiftError(SGifts.DailyGiftError msg);

        void GiftOverlayViewGenericGift(SGifts.GenericGift msg);
    }
}
