/*
 * Matchmaking panel that shows the local player against an opponent slot, loaded from
 * Game/panel_startgame. Create sets the back label and wires the back button to the presenter's
 * Back. Init fills slot one with the local player's avatar, name and level, and resets slot two to
 * an unknown opponent with the animator's found flag cleared. SetOpponent later fills slot two and
 * sets found to true.
 */
using com.selmeren.bingotournament.client.content.screens.lobby;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.bingotournament.client.content.screens.lobby.view
{
	internal sealed class BTLFPScreenView : RectTransformPanel
	{
        [SerializeField]
        private AvatarImageSquare avatar1;

        [SerializeField]
        private AvatarImageSquare avatar2;

        [SerializeField]
        private Graphic playerName1;

        [SerializeField]
        private Graphic playerName2;

        [SerializeField]
        private Graphic playerExp1;

        [SerializeField]
        private Graphic playerExp2;

        [SerializeField]
        private Graphic buttonBackText;

        [SerializeField]
        private Button buttonBack;

		[SerializeField]
		private Animator oppAnimator;

		public static BTLFPScreenView Create(BTLFPScreen presenter)
		{
			BTLFPScreenView bTLFPScreenView = Env.GetPrefab2<BTLFPScreenView>("Game/panel_startgame");
			bTLFPScreenView.buttonBackText.SetText(Env.GetString(DefaultKeySet.LB_BACK));
			bTLFPScreenView.buttonBack.onClick.AddListener(presenter.Back);
			return bTLFPScreenView;
		}

		public void Init()
		{
			Env.GetClient().ApplyAvatar(avatar1, Env.GetMe().getName(), -1);
			playerName1.SetText(Env.GetMe().getName());
			playerExp1.SetText(Env.GetMe().getLevel().ToString());
			// The "?" name and blank level mark the opponent as not yet found.
			playerName2.SetText("?");
			playerExp2.SetText(string.Empty);
			avatar2.ResetAvatar();
			// "found" must match a bool parameter on the animator controller, and clearing it
			// returns the opponent slot to its searching state.
			oppAnimator.SetBool("found", false);
		}

		public void SetOpponent(string name, long level)
		{
			Env.GetClient().ApplyAvatar(avatar2, name, -1);
			playerName2.SetText(name);
			// level arrives already converted from experience by BTLFPScreen.
			playerExp2.SetText(level.ToString());
			oppAnimator.SetBool("found", true);
		}
	}

}
