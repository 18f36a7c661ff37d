/*
 * Gift timer view that can be shown or hidden and adapts to guest players.
 */
namespace com.selmeren.client.content.header.view
{
    public interface IGiftTimerView : IAbstractGiftTimerView
    {
        void setVisible(bool b);

        void UpdateViewMode(bool isGuest);
    }
}
