using com.selmeren.client.gui.ugui;

namespace games.renranex.client.hybrid
{
    /// <summary>
    /// View of the dice prefab that DicePresenter places under its parent.
    /// </summary>
    public class HybridDiceView : RectTransformPanel
    {
    }
}
