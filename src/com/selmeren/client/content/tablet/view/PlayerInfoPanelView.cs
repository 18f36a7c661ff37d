/*
 * View for the player info panel, loaded from the player_info prefab. Create wires its add-coins
 * button and avatar click dispatcher to the presenter, so each click calls back into
 * PlayerInfoPanel.
 */
using com.selmeren.client.gui.scripts;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.selmeren.client.content.tablet.view
{
    internal sealed class PlayerInfoPanelView : PlayerInfoView
    {
        [SerializeField]
        private Button addCoins;
        [SerializeField]
        private PointerClickDispatcher avatarClickDispatcher;

        public static PlayerInfoPanelView Create(PlayerInfoPanel presenter)
        {
            var result = Env.GetPrefab2<PlayerInfoPanelView>("player_info");

            result.addCoins.onClick.AddListener(presenter.AddCoinsButtonClick);

            // The anonymous handler ignores the pointer data; no reference to it is kept, so it
            // can't be unsubscribed later.
            result.avatarClickDispatcher.OnClick += delegate(PointerEventData pointerData) { presenter.AvatarClick(); };

            return result;
        }
    }
}
