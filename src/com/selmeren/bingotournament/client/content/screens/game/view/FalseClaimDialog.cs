/*
 * Panel type whose Show and Hide methods have empty bodies and change nothing.
 */
namespace com.selmeren.bingotournament.client.content.screens.game.view
{
    using com.selmeren.client.gui.ugui;

    internal sealed class FalseClaimDialog : RectTransformPanel
    {
        public void Show()
        {
        }

        public void Hide()
        {
        }
    }
}
