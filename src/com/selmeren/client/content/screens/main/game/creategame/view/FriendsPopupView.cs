/*
 * Lists friends in a popup dialog. Create loads the prefab, sets the localized title and button
 * text, and routes the create button to the presenter's CreateGame and the close button to
 * OnClose. AddFriend appends one FriendItem row to the content panel and Clear destroys every row,
 * so the list can be rebuilt by calling Clear and then AddFriend for each friend.
 */
using com.selmeren.client.data.player;
using com.selmeren.client.data.tracking;
using com.selmeren.client.gui.dialogs.ornated;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

namespace com.selmeren.client.content.screens.main.game.creategame.view
{
	public class FriendsPopupView : OrnatedInternalDialog3D
	{
		[SerializeField] Button buttonCreate;
		[SerializeField] RectTransform contentPanel;

		FriendsPopup presenter;

		public static FriendsPopupView Create(FriendsPopup presenter)
		{
			FriendsPopupView v = Env.GetPrefab2<FriendsPopupView>("creategame/FriendsPopup");
			v.presenter = presenter;
			v.title.text = Env.GetString(com.selmeren.client.data.DefaultKeySet.GAME_FRIENDS_TITLE);
			v.buttonCreate.SetText(Env.GetString(com.selmeren.client.data.DefaultKeySet.GAME_CREATE_BUTTON));
			v.buttonCreate.onClick.AddListener(v.presenter.CreateGame);
			v.close.onClick.AddListener(v.OnClose);
			return v;
		}

		public void AddFriend(BasicPlayer friend)
		{
			var item = FriendItem.Create(friend, presenter);
			item.RectTransform.SetParent(contentPanel);
		}

		public void Clear()
		{
			foreach (Transform t in contentPanel)
			{
				Destroy(t.gameObject);
			}
		}

        /// <summary>
        /// Runs the base close handling first, then records a tracking event.
        /// </summary>
        protected override void OnClose()
        {
            base.OnClose();

            Tracker.friends("BACK");
        }
	}
}
