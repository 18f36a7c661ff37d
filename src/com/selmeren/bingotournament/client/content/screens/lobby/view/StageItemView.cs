/*
 * Row of the tournament ladder, built from Ladder/ladder_item. Init styles the row by stage state.
 * The enum's ordinal selects the background sprite, passed stages show the victory panel and other
 * stages the versus panel, and only the active stage shows the local player's avatar. The prize
 * text is blank for non-positive winnings. The opponent avatar is hidden when no opponent name is
 * given.
 */
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.bingotournament.client.content.screens.lobby.view
{
	internal sealed class StageItemView : RectTransformPanel
	{
		/// <summary>
		/// The member order matters, because each member's ordinal (passed 0, active 1, next 2) is
		/// used as the background sprite index.
		/// </summary>
		public enum type
		{
			passed,
			active,
			next
		}

		[SerializeField]
		private AvatarImageSquare avatar1;

		[SerializeField]
		private AvatarImageSquare avatar2;

		[SerializeField]
		private MultiImage background;

		[SerializeField]
		private UnityEngine.UI.Graphic textStageName;

		[SerializeField]
		private UnityEngine.UI.Graphic textPrize;

		[SerializeField]
		private UnityEngine.UI.Graphic textVS;

		[SerializeField]
		private Transform panelVersus;

		[SerializeField]
		private Transform panelVictory;

		public static StageItemView Create()
		{
			StageItemView stageItemView = Env.GetPrefab2<StageItemView>("Ladder/ladder_item");
			return stageItemView;
		}

		public void Init(type type, string name, long winning, string oppName)
		{
			background.SetSpriteIndex((int)type);
			// The name type.passed resolves to the enum member even though the parameter shares
			// the enum's name.
			panelVersus.SetVisible(type != type.passed);
			panelVictory.SetVisible(type == type.passed);
			textStageName.SetText(name);
			// A winning of 0 or less leaves the prize blank, so a stage with 0 shows no amount.
			textPrize.SetText((winning <= 0) ? string.Empty : UIUtils.moneyToString(winning, true));

			textVS.SetText(Env.GetString(DefaultKeySet.LB_VS));
			avatar1.SetVisible(type == type.active);
			// The local avatar is applied even when it is hidden, so it is ready if the row is
			// shown as active.
			Env.GetClient().ApplyAvatar(avatar1, Env.GetMe().getName(), -1);
			if (string.IsNullOrEmpty(oppName))
			{
				avatar2.SetVisible(false);
			}
			else
			{
				Env.GetClient().ApplyAvatar(avatar2, oppName, -1);
			}
		}
	}

}
