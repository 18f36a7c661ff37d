/*
 * Opens the join-offer dialog with a settings view that also marks the game type. Create passes
 * YAJoinOfferSettingsView to the base factory, and that view's initGameSettings picks a type icon
 * after the base has filled in its settings.
 */
using com.selmeren.client.content.dialogs;
using com.selmeren.client.data.game;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using UnityEngine;

namespace games.renranex.client.panels
{
    /**
     * Same as JoinOfferDialog, but with RenraNex settings
     **/
    public class YAJoinOfferDialog : JoinOfferDialog
    {
        public static JoinOfferDialog Create(BasicPlayer player, BasicGame game)
        {
            return Create<YAJoinOfferSettingsView>(player, game);
        }
    }

    /**
     * View for JoinOfferDialog, same as JoinOfferSettingsView, but with some adjustments
     **/
    public class YAJoinOfferSettingsView : JoinOfferSettingsView
    {
        // game type marker
        [SerializeField] private MultiImage typeIcon;

        public override void initGameSettings(BasicGame game)
        {
            base.initGameSettings(game);

            YAGame game2 = (YAGame)game;

            // Icon index: mode 1 gives 3 for real-time and 2 otherwise; any other mode gives 1 for
            // real-time and 0 otherwise.
            if (game2.getMode() == 1) //PARTY
            {
                typeIcon.SetSpriteIndex(game2.getTurnMode() == YAGame.TURN_MODE_REAL_TIME ?
                    3 : 2);
            }
            else //NORMAL
            {
                typeIcon.SetSpriteIndex(game2.getTurnMode() == YAGame.TURN_MODE_REAL_TIME ?
                    1 : 0);
            }
        }
    }
}
