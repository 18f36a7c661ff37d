/*
 * Drives a score-card panel for a dice game. Init stores the engine, the players and the local
 * player's index, fills nineteen row labels from localized strings and wires the confirm button.
 * Turn changes, cursor toggles and perk flags each store their state and then call the virtual
 * update hook, so a subclass redraws from the fields set here. Departing players are collected in
 * a list, and the info hook fires only for the first departure.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.util;
using com.selmeren.client.data;
using com.selmeren.client.engine;
using com.selmeren.client.gui.ugui;
using com.selmeren.util.support;
using TMPro;
using UnityEngine.UI;
using games.renranex.client.engine;

namespace games.renranex.client.parts
{
	/// <summary>
	/// Most drawing lives in overridable hooks such as update, moveConfirm, afterCardFill and
	/// showPlayerLeftInfo, which are empty in this class.
	/// </summary>
	public class YACardPartV2 : RectTransformPanel
	{
		/// <summary>******************************************************************
		/// * Variables
		/// ******************************************************************</summary>

		[SerializeField]
		protected Button confirm;
		[SerializeField]
		protected Transform labels;
		[SerializeField]
		protected TextMeshProUGUI confirmLabel;
		[SerializeField]
		protected TextMeshProUGUI potLabel;
		[SerializeField]
		protected TextMeshProUGUI pot;

		[SerializeField]
		protected List<Color> playerColors;
		[SerializeField]
		protected Color fieldColor;

		protected int scoreHelperUpperIndex = -1;
		protected int scoreHelperLowerIndex = -1;

		protected int cursorYIndex = -1;
		protected int cursorXIndex = -1;

		protected YAEngine engine;

		protected YAPlayer currentPlayer;
		protected int currentPlayerIndex;

		protected YAPlayer[] players;
		protected List<YAPlayer> playersLeft;
		protected bool _showCursor;

		protected int myPlayerIndex;

		protected bool perkScoreHelper;
		protected bool perkBonusHelper;

		protected Dictionary<int, string> descriptionMap;

		protected int rowSelected;
		protected int colSelected;

		public virtual void Init(YAEngine engine, YAPlayer[] players, int playerIndex)
		{
			this.engine = engine;
			this.players = players;
			this.myPlayerIndex = playerIndex;

			// Stays -1 until setCurrentPlayer finds a match, even though currentPlayer already
			// defaults to players[0], so the two can disagree until the first turn change.
			currentPlayerIndex = -1;
			if (players != null)
				currentPlayer = players[0];

			// Keys 0 to 18 must stay contiguous because fillLabels reads them by loop index and
			// pairs each with a child named row_0 through row_18; a new row needs both a key and a
			// child.
			descriptionMap = new Dictionary<int, string>() {
				{ 0, Env.GetString("LB_ACES") },
				{ 1, Env.GetString("LB_TWOS") },
				{ 2, Env.GetString("LB_THREES") },
				{ 3, Env.GetString("LB_FOURS") },
				{ 4, Env.GetString("LB_FIVES") },
				{ 5, Env.GetString("LB_SIXES") },
				{ 6, Env.GetString("LB_TOTAL_SCORE") },
				{ 7, Env.GetString("LB_63_OR_MORE") },
				{ 8, Env.GetString("LB_TOTAL") },
				{ 9, Env.GetString("LB_3_OF_KIND") },
				{ 10, Env.GetString("LB_4_OF_KIND") },
				{ 11, Env.GetString("LB_FULL_HOUSE") },
				{ 12, Env.GetString("LB_SMALL_STRAIGHT") },
				{ 13, Env.GetString("LB_LARGE_STRAIGHT") },
				{ 14, Env.GetString("LB_ROYAL_DICE") },
				{ 15, Env.GetString("LB_CHANCE") },
				{ 16, Env.GetString("LB_ROYAL_BONUS") },
				{ 17, Env.GetString("LB_TOTAL_BONUS") },
				{ 18, Env.GetString("LB_END_SCORE") }
			};

			// The pot label is optional and skipped when unassigned, while confirmLabel and
			// confirm must be assigned before Init runs.
			if (potLabel)
				potLabel.text = Env.GetString(DefaultKeySet.LB_POT);
			
			confirmLabel.text = Env.GetString("LB_CONFIRM");

			// Each Init call adds another listener, so calling Init twice makes one click run
			// moveConfirm twice.
			confirm.onClick.AddListener(moveConfirm);

			fillLabels();
		}

		public virtual void fillLabels()
		{
			for (var i = 0; i < descriptionMap.Count; i++)
			{
				TextMeshProUGUI descLabel = labels.GetChild<TextMeshProUGUI>("row_"+i);
				descLabel.text = descriptionMap.Get(i);
			}
		}

		public void updateStatus()
		{
		}

		public void disableMoveConfirmButton()
		{
			confirm.SetVisible(false);
		}

		protected virtual void moveConfirm()
		{
			confirm.SetVisible(false);
		}


		public virtual void update()
		{
		}

		public virtual void setCurrentPlayer(YAPlayer currentPlayer)
		{
			updateStatus();
			// Hidden on every turn change, so the button reappears only when subclass logic shows
			// it again.
			this.confirm.SetVisible(false);
			this.currentPlayer = currentPlayer;
			if (players != null)
			{
				for (int i = 0; i < players.Length; i++)
				{
					// Matches by reference; if no entry matches, currentPlayerIndex keeps its
					// previous value.
					if (players[i] == currentPlayer)
					{
						currentPlayerIndex = i;
						break;
					}
				}
			}

			// Runs last so the redraw sees the new player and index.
			update();
		}

		public void setPot(string potStr)
		{
			pot.text = potStr;
		}

		public void showCursor()
		{
			_showCursor = true;
			update();
		}

		public virtual void hideCursor()
		{
			_showCursor = false;
			update();
		}

		public void initPerks(bool perkScoreHelper, bool perkBonusHelper)
		{
			this.perkScoreHelper = perkScoreHelper;
			this.perkBonusHelper = perkBonusHelper;


			updatePerkScoreHelper();
		}

		public void updatePerkScoreHelper()
		{
			update();
		}

		public int getCellY(int index)
		{
			return 0;
		}

		public int getCellX(int index)
		{
			return 0;
		}

		public virtual void afterCardFill(YAPlayer player)
		{
		}

		public void playerLeft(YAPlayer player)
		{
			if (playersLeft == null)
			{
				playersLeft = new List<YAPlayer>();
			}

			playersLeft.Add(player);
			// Only the first departure shows the info; later departures are only added to the
			// list.
			if (playersLeft.Count == 1)
			{
				showPlayerLeftInfo();
			}
		}

		public void endOfAnimation()
		{
		}

		protected virtual void showPlayerLeftInfo()
		{
		}

		protected virtual void hidePlayerLeftInfo()
		{
		}

		public void show()
		{
			// Toggling the whole GameObject also hides or shows every child element of the card.
			this.gameObject.SetActive(true);
		}

		public void hide()
		{
			this.gameObject.SetActive(false);
		}
	}
}
