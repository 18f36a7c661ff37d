/*
 * Screen view for the tournament home, loaded from the Main/BTHomeScreen prefab. It holds the
 * running, new and chat panels along with a swipe menu. BTHomeScreen passes it child views to
 * parent into those panels and asks it to switch the swipe menu by panel name.
 */
using com.selmeren.client;
using com.selmeren.client.content.screens.main.lobby.home;
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.bingotournament.client.content.screens.lobby.view
{
	internal sealed class BTHomeScreenView : HomeScreenView
	{
        [SerializeField]
		private Transform panelRunning;

        [SerializeField]
		private Transform panelNew;

        [SerializeField]
		private Transform panelChat;

        [SerializeField]
		private SwipeMenu swipeMenu;

        [SerializeField]
		private Button feedback;

        private BTHomeScreen presenter;

		public static BTHomeScreenView Create(BTHomeScreen presenter)
		{
			BTHomeScreenView bTHomeScreenView = Env.GetPrefab2<BTHomeScreenView>("Main/BTHomeScreen");
			bTHomeScreenView.presenter = presenter;
			return bTHomeScreenView;
		}

		public void AddNewTournamentsView(Transform t)
		{
			// SetParent without a second argument keeps the child's world position.
			t.SetParent(panelNew);
		}

		public void AddRunningTournamentsView(Transform t)
		{
			t.SetParent(panelRunning);
		}
		public void AddChat(RectTransformPanel t)
		{
			// Passing false keeps the chat's local layout instead of its world position, unlike
			// the two tournament panels above.
			t.transform.SetParent(panelChat.transform, false);
		}
		public void ShowRunningTournaments()
		{
			// The panel names "running" and "new" must match the names configured on the swipe
			// menu.
			swipeMenu.ShowSwipePanel("running");
		}
		public void ShowNewTournaments()
		{
			swipeMenu.ShowSwipePanel("new");
		}
	}

}
