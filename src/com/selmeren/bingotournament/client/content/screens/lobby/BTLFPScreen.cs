/*
 * Presenter for the panel shown while waiting for an opponent. It creates BTLFPScreenView and
 * forwards visibility, parenting and player data to it. Back queues a quit message with the client
 * and then returns to the lobby screen.
 */
using com.selmeren.bingotournament.client.content.screens.lobby.view;
using com.selmeren.client;
using com.selmeren.client.content.screens.main;
using com.selmeren.client.content.screens.main.game.wfp;
using com.selmeren.client.content.screens.main.game.wfp.view;
using com.selmeren.client.data.player;
using com.selmeren.nio;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.bingotournament.client.content.screens.lobby
{
	/// <summary> 
	/// implements search nested game player screen  for app  
	/// </summary>
	/// <seealso cref="WFPScreen"/>
	internal sealed class BTLFPScreen : Presenter<BTLFPScreenView>, ILFPview
	{
		/// <summary>
		/// Message code sent when the player leaves the search.
		/// </summary>
		private const short BUDDY_FP_QUIT_REQ = 720;

		public static short ANIMATION_LENGTH = 2;

		public BTLFPScreen()
		{
			view = BTLFPScreenView.Create(this);
		}

		public void SetVisible(bool visible)
		{
			view.SetVisible(visible);
		}

		public void SetParent(Transform transform, bool wordPositionStay)
		{
			view.transform.SetParent(transform, wordPositionStay);
		}

		public void Init()
		{
			view.Init();
		}

		/// <summary>
		/// The view shows a level, so experience is converted through BasicPlayer.getLevel before
		/// it is passed on.
		/// </summary>
		public void SetOpponent(string name, long exp)
		{
			view.SetOpponent(name, BasicPlayer.getLevel(exp));
		}

		public void Back()
		{
			// The quit message is queued before the screen changes, so leaving the panel always
			// notifies the other side.
			Env.GetClient().addMsg(new Msg(BUDDY_FP_QUIT_REQ));
			Env.GetClient().contentPane.showScreen(MainScreenType.LOBBY);
		}
	}
}
