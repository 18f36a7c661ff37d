/*
 * Renders one player's row on the connection-problem overlay and handles kick voting for that
 * player. Init fills in the row, shows the remaining votes and starts a countdown whose timeout
 * calls enableVote. setConnected shows status 1 as connected, 3 as reconnecting with the timer and
 * kick button, and 4 as left. Votes form a bitmask with one bit per player position, checked
 * against the presenter's MaxVotes and MyPos.
 */
using System;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio;
using com.selmeren.nio;
using com.selmeren.util;
using com.selmeren.util.support;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Color = com.selmeren.util.support.Color;

namespace com.selmeren.client.content.screens.main.game.game
{
	public class Entry : RectTransformPanel
	{
		[SerializeField] AvatarImageSquare avatar;
		[SerializeField] Button kick;
		[SerializeField] TextMeshProUGUI textName;
		[SerializeField] TextMeshProUGUI textStatus;
		[SerializeField] TextMeshProUGUI textVotes;
		[SerializeField] SpecIconImage icon;
		[SerializeField] AlarmClock timer;

		int pos;
		int connectionStatus;
		int kickVotes;

		private static readonly Color foregroundConnected = new Color(423175u);
		private static readonly Color foregroundReconnecting = new Color(14614528u);

		ConnectionProblemScreen presenter;
		public Entry() : base()
		{
		}

		public static Entry Create(ConnectionProblemScreen presenter)
		{
			Entry v = Env.GetPrefab2<Entry>("ConnectionProblemScreen/Entry");
			v.presenter = presenter;
			return v;
		}

		public void Init(int pos, string playerName, int connectionStatus, int time,int kickVotes)
		{
			this.pos = pos;
			this.connectionStatus = connectionStatus;
			this.kickVotes = kickVotes;
			Env.GetClient().ApplyAvatar(avatar, playerName, -1);
			textName.text = playerName;
			if (Env.GetPlayer(playerName) != null)
			{
				Env.GetPlayer(playerName).ApplyIcon(icon);
			}
			textStatus.text = Env.GetString(DefaultKeySet.LB_STATUS_CONNECTED);
			kick.SetText(Env.GetString(DefaultKeySet.LB_WAITING));
			kick.interactable = false;
			// The kick message carries this row's position; the button stays disabled until the
			// timer runs out.
			kick.onClick.AddListener(() => Env.GetClient().addMsg(new Msg.Int(368, pos)));
			// Remaining votes are MaxVotes minus the number of set bits, never below zero:
			// MaxVotes 3 with kickVotes 0b101 counts 2 bits and shows 1.
			textVotes.text = Env.GetString(DefaultKeySet.LB_KICKVOTES).Replace("<num>", Convert.ToString(Math.Max(0, presenter.MaxVotes - JavaHelper.bitCount(kickVotes))));
			textVotes.SetVisible(false);
			timer.TotalTime = time;
			timer.TimeOut += enableVote;
			setConnected(connectionStatus);
		}

		protected void setConnected(int connectionStatus)
		{
			// Any other status code leaves the text, colour and visibility as Init set them.
			switch (connectionStatus)
			{
				case 1:
					textStatus.text = Env.GetString(DefaultKeySet.LB_STATUS_CONNECTED);
					textStatus.color = (UnityEngine.Color)foregroundConnected;
					textVotes.SetVisible(false);
					kick.SetVisible(false);
					timer.SetVisible(false);
					break;
				case 3:
					textStatus.text = Env.GetString(DefaultKeySet.LB_STATUS_RECONNECTING);
					textStatus.color = (UnityEngine.Color)foregroundReconnecting;
					timer.StartTimer();
					textVotes.SetVisible(true);
					kick.SetVisible(true);
					timer.SetVisible(true);
					break;
				case 4:
					textStatus.text = Env.GetString(DefaultKeySet.LB_STATUS_LEFT_GAME);
					textStatus.color = (UnityEngine.Color)foregroundReconnecting;
					textVotes.SetVisible(false);
					kick.SetVisible(false);
					timer.SetVisible(false);
					break;
			}
		}

		public void setVotes(int num)
		{
			kickVotes = num;
			textVotes.text = Env.GetString(DefaultKeySet.LB_KICKVOTES).Replace("<num>", Convert.ToString(Math.Max(0, presenter.MaxVotes - JavaHelper.bitCount(kickVotes))));
			// Once the bit at MyPos is set in the new mask, an enabled kick button is disabled and
			// hidden, so the local player cannot vote twice.
			if (kick.interactable && ((kickVotes & (1 << presenter.MyPos)) != 0))
			{
				kick.interactable = false;
				kick.SetVisible(false);
			}
		}

		public void enableVote()
		{
			kick.SetText(Env.GetString(DefaultKeySet.LB_KICK));
			// Kicking is enabled only if the local player has a vote, this player is still
			// reconnecting and the bit at MyPos is not yet set; otherwise the button shows the
			// kick text but stays disabled.
			kick.interactable = presenter.HasVote && (connectionStatus == 3) && ((kickVotes & (1 << presenter.MyPos)) == 0);
		}
	}
}
