/*
 * Subheader under the top bar that shows the player's active cup and dice. Init subscribes to
 * collection events so both pictures refresh whenever an active item changes or the inventory is
 * set. Nothing is drawn from collection data until one of those events fires.
 */
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.util;
using com.selmeren.client;
using com.selmeren.client.data;
using std = com.selmeren.client.content.dialogs.energy.inventory.data;

namespace games.renranex.client.hybrid
{
    public class YATopBarSubHeaderView : RectTransformPanel
    {

        [SerializeField]
        public Button shopCupsBtn, shopDiceBtn;

        [SerializeField]
        public DynamicMultiImage cupCurrent, diceCurrent;

        [SerializeField]
        public GameObject giftTimer;

        /// <summary>
        /// Zero-based sprite index of the active cup; 0 is the fallback when the cup shop is off or
        /// no configured id matches.
        /// </summary>
        private int cupIndex = 0;

        public void Init()
        {
            Env.GetCollections().activeItemChangeEvent += (value) => 
            {
                updateCup();
                updateDice();
            };

            Env.GetCollections().inventorySetEvent += () =>
            {
                updateCup();
                updateDice();
            };
        }

        private void updateCup(){
            int currCupId = Env.GetCollections().getActiveItemId(std.GameItem.Type.renranexCup);

            cupIndex = 0;
            if ( Env.GetBoolean("ENABLE_CUP_SHOP", false)){
                // Matches the active cup id against CUP1_ID up to CUPn_ID, n being the sprite
                // count; a match on CUP3_ID picks sprite 2.
                for( int i = 1; i <= cupCurrent.NumberOfSprites; i++){
                    if (Env.GetInt("CUP"+i+"_ID") == currCupId){
                        cupIndex = i-1;
                        break;
                    }
                }
            }
            
            cupCurrent.SetSpriteIndex(cupIndex);
        }

        private void updateDice(){
            int currDiceId = Env.GetCollections().getActiveItemId(std.GameItem.Type.royaldiceDice);

            if (currDiceId == -1){ ///don't have any dice equiped ( from initial collections load ). So default to one if the 'default' dice
                currDiceId = 54; 
            }

            // The sprite name is built from the prefix dice_ and the id formatted by
            // Utilities.append, so each dice id needs a matching sprite.
            diceCurrent.SetSpriteName("dice_" + com.selmeren.Utilities.append(currDiceId, 3, '0'));
        }

    }
}
