/*
 * Builds the view for a slot held by a player from a prefab and routes its kick and switch buttons
 * to the slot presenter given to Create. Both buttons start hidden, and the calling code shows
 * them through SetKickEnabled and SetSwitchEnabled. SetPlayer copies a player's avatar, icon,
 * name, status and level into the view, and GetAvatar exposes the avatar component. Show and Hide
 * toggle the whole object.
 */
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.screens.main.game.wfp.view
{
    /// <summary>
    /// Class responsible for AI/Human slot of a WFP(Waiting for players) game screen
    /// </summary>
    public class WFPScreenFullSlotView : WFPScreenSlotView
    {
        [SerializeField]
		    private AvatarImageSquare avatar;
        [SerializeField]
        private SpecIconImage playerIcon;
        [SerializeField]
    		private TextMeshProUGUI playerName, status, level;
        [SerializeField]
        private Button kick, switchButton;

        public static WFPScreenFullSlotView Create(WFPScreenSlot presenter)
        {
            WFPScreenFullSlotView view = Env.GetPrefab2("creategame/WFPScreenFullSlotView", false).GetComponent<WFPScreenFullSlotView>();
            view.Init(presenter);
            // Listeners are added only here, at creation, so the enable methods later change
            // visibility without registering handlers again.
            view.kick.onClick.AddListener(() => presenter.Kick());
            view.kick.SetVisible(false);
            view.switchButton.onClick.AddListener(() => presenter.SwitchPlayer());
            view.switchButton.SetVisible(false);
            return view;
        }

        /// <summary>
        /// Each call rewrites the name and level text and reapplies the avatar, icon and status, so
        /// the same view can be refreshed for another player.
        /// </summary>
        public void SetPlayer(com.selmeren.client.data.player.BasicPlayer player)
        {
            player.ApplyAvatar(avatar);
            player.ApplyIcon(playerIcon);
            playerName.text = player.getName();
            com.selmeren.client.data.player.BasicPlayer.setStatusMsg(player, status);
            level.text = player.getLevel().ToString();
        }

        public void SetKickEnabled(bool enabled)
        {
            kick.SetVisible(enabled);
        }

        public void SetSwitchEnabled(bool enabled)
        {
            switchButton.SetVisible(enabled);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public AvatarImageSquare GetAvatar()
        {
            return avatar;
        }
    }
}
