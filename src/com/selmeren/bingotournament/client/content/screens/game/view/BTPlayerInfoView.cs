/*
 * Shows one player's avatar, name, level and prize cups.
 */
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;

namespace com.selmeren.bingotournament.client.content.screens.game.view {

    sealed internal class BTPlayerInfoView : RectTransformPanel {
        
        [SerializeField]
        private AvatarImageSquare avatar;
        
        [SerializeField]
        private Text name;
        
        [SerializeField]
        private TMPro.TextMeshProUGUI xp;
        
        [SerializeField]
        private Image[] cups;
        
        public void Init(string name, long xp) {
            com.selmeren.client.Env.GetClient().ApplyAvatar(avatar, name, -1);
            this.name.text = name;
            // Shows the level that BasicPlayer.getLevel derives from xp, not the xp value itself.
            this.xp.text = com.selmeren.client.data.player.BasicPlayer.getLevel(xp).ToString();
            
            foreach (Image cup in cups) {
                cup.SetVisible(false);
            }
        }
        
        public void SetPrizes(int prizes) {
            // Shows the first prizes cups and ignores any count beyond the array; for example, 2
            // with three cups shows cups 0 and 1. It never hides cups, so only Init clears them.
            for (int i = 0; i < prizes; i++) {
                if (i < cups.Length) {
                    cups[i].SetVisible(true);
                }
            }
        }
    }
}
