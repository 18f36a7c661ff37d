/*
 * Empty subclass of the 3D internal dialog that adds no members.
 */
namespace games.renranex.client.panels.partymode
{
    public sealed class YABuyWarningOverlay : com.selmeren.client.gui.ugui.InternalDialog3D
    {
    }
}
