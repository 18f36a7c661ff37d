using com.selmeren.client.gui.ugui;

namespace games.renranex.client.hybrid
{
    /// <summary>
    /// View of the cup prefab; YACupHybrid starts it hidden.
    /// </summary>
    public class HybridCupView : RectTransformPanel
    {
    }
}
