/*
 * Defines an empty panel type that adds no members to RectTransformPanel.
 */
using com.selmeren.client.gui.ugui;

namespace com.selmeren.client.content.screens.main.game.creategame
{
    public class PlayerSettingsScreen : RectTransformPanel
    {
        public PlayerSettingsScreen(){
        }
    }
}
