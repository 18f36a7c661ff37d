using com.selmeren.client.gui.ugui;

namespace com.selmeren.client.content.screens.main.game.wfp.view
{
    /// <summary>
    /// Base of the views of a seat; a seat view that follows its presenter each frame overrides
    /// Update.
    /// </summary>
    public class WFPScreenSlotView : RectTransformPanel
    {
        protected WFPScreenSlot presenter;

        public void Init(WFPScreenSlot presenter)
        {
            this.presenter = presenter;
        }

        public virtual void Update()
        {
        }
    }
}
