/*
 * The challenge dialog: Friends and All tabs over a shared scroll container, each showing its own
 * table. Create loads the prefab, wires close to Hide, and maps both toggles onto
 * presenter.ShowCategory, where true means friends. The presenter supplies both tables through
 * AddPlayerTable and AddBuddyTable, and both must be added before SelectTab is called.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using UnityEngine;
using UnityEngine.UI;

using TMPro;
using com.selmeren.client.content.screens.main.game.creategame;
using com.selmeren.util;

namespace com.selmeren.client.content.screens.main.game.creategame.view
{
    public class ChallengePopupView : InternalDialog3D
    {
        [SerializeField] private RectTransform scrollContainer;
        [SerializeField] private Toggle toggleFriends;
        [SerializeField] private Toggle toggleAll;
        [SerializeField] private TextMeshProUGUI title;
        [SerializeField] private Button close;

        private RectTransform playerTable;
        private RectTransform buddyTable;
        private ChallengePopup presenter;

        public ChallengePopupView()
        {
        }

        public static ChallengePopupView Create(ChallengePopup presenter)
        {
            var view = Env.GetPrefab2<ChallengePopupView>("creategame/ChallengePopup/ChallengePopup");
            view.presenter = presenter;
            view.title.text = Env.GetString(DefaultKeySet.GAME_CHALLENGE_TITLE);
            view.close.onClick.AddListener(view.Hide);

            // The Friends toggle passes its value as is, and the All toggle passes the inverse, so
            // turning All on calls ShowCategory(false).
            view.toggleFriends.onValueChanged.AddListener(presenter.ShowCategory);
            view.toggleAll.onValueChanged.AddListener((b) =>
            {
                presenter.ShowCategory(!b);
            });
            return view;
        }

        /// <summary>
        /// Sets both toggles to opposite states and shows the matching table. Changing isOn fires
        /// the toggle listeners, so ShowCategory can run from here too. This throws if either table
        /// has not been added yet.
        /// </summary>
        public void SelectTab(bool friends)
        {
            toggleFriends.isOn = friends;
            toggleAll.isOn = !friends;
            buddyTable.SetVisible(friends);
            playerTable.SetVisible(!friends);
        }

        public void AddPlayerTable(RectTransformPanel view)
        {
            playerTable = view.RectTransform;
            // Passing false keeps the table's local layout instead of preserving its world
            // position under the new parent.
            playerTable.SetParent(scrollContainer,false);
        }

        public void AddBuddyTable(RectTransformPanel view)
        {
            buddyTable = view.RectTransform;
            buddyTable.SetParent(scrollContainer,false);
        }
    }
}
