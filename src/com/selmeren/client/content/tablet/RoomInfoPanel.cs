/*
 * Presenter that only builds its room info view from the prefab through RoomInfoPanelView.Create.
 */
using com.selmeren.client.content.tablet.view;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;

namespace com.selmeren.client.content.tablet
{
    public class RoomInfoPanel : SimplePresenter<RoomInfoPanelView>
    {
        protected override RoomInfoPanelView CreateView()
        {
            return RoomInfoPanelView.Create<RoomInfoPanelView>(this);
        }
    }
}
