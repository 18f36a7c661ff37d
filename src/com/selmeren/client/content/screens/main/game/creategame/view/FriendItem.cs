/*
 * Builds one row of the friends popup for a friend. The row is loaded from a prefab and shows the
 * friend's avatar, spec icon, name and level. It then either describes the friend's joinable game
 * and shows a join button, or shows an unavailable text and hides the button. Pressing join passes
 * the stored game id to the popup presenter's JoinGame.
 */
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using com.selmeren.util;
using Button = UnityEngine.UI.Button;

namespace com.selmeren.client.content.screens.main.game.creategame.view
{
	public class FriendItem : RectTransformPanel
	{
		[SerializeField] AvatarImageSquare avatar;
		[SerializeField] SpecIconImage specIcon;
		[SerializeField] TextMeshProUGUI textName;
		[SerializeField] TextMeshProUGUI textLevel;
		[SerializeField] TextMeshProUGUI textStatus;
		[SerializeField] Button buttonJoin;

		/// <summary>
		/// Stays -1 unless Init finds a joinable game, and in that case the join button is hidden,
		/// so OnJoin is only reachable with a real id.
		/// </summary>
		int gameId = -1;
		FriendsPopup presenter;

		public static FriendItem Create(BasicPlayer friend, FriendsPopup presenter)
		{
			FriendItem v = Env.GetPrefab2<FriendItem>("creategame/FriendItem");
			v.Init(friend, presenter);
			return v;
		}

		void Init(BasicPlayer friend, FriendsPopup presenter)
		{
			this.presenter = presenter;
			Env.GetClient().ApplyAvatar(avatar, friend.Name, -1);
			Env.GetClient().ApplySpecIcon(friend.Name, specIcon);
			textName.text = friend.getName();
			textLevel.text = friend.getLevel().ToString();
			buttonJoin.onClick.AddListener(OnJoin);
			// A game id of -1 means the friend is in no game; the id is checked before Env.GetGame
			// is asked about it, and a game no longer in the game list is not joined.
			if ((friend.getGameId() != -1) && Env.GetGame(friend.getGameId()) != null && Env.GetGame(friend.getGameId()).isJoinAllowed())
			{
				gameId = friend.getGameId();
				// The game's type is inserted into the localized description by UIUtils.insert.
				textStatus.text = UIUtils.insert(Env.GetString(DefaultKeySet.GAME_FRIENDS_DESCRIPTION), Env.GetGame(friend.getGameId()).getType());
				buttonJoin.SetVisible(true);
			}
			else
			{
				textStatus.text = Env.GetString(DefaultKeySet.GAME_FRIENDS_UNAVAILABLE);
				buttonJoin.SetVisible(false);
			}
		}

		void OnJoin()
		{
			presenter.JoinGame(gameId);
		}
	}
}
