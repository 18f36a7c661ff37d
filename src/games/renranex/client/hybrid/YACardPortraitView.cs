/*
 * Drives a portrait scorecard UI. Init registers the header and footer as player-count elements.
 * FindRows then scans each container's direct children, indexing IRow components by CardRowType,
 * routing their clicks to one shared listener and collecting IChangePlayerCount components. It
 * adds the footer row last and clears all scores. SetPlayers hands the players to the header and
 * builds a per-color palette from the serialized settings. SetUserActiveColorForRowType and
 * setCardEnvColor read that palette, so they rely on SetPlayers having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using games.renranex.client.panels;
using games.renranex.common.cmd;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using games.renranex.client.panels;
using games.renranex.client.parts;
using UnityEngine;
using UnityEngine.UI;
namespace games.renranex.client.hybrid
{
	public class YACardPortraitView : RectTransformPanel {

		/// <summary>
		/// Inspector entry mapping one player color to its card colors. InitPlayerSubColors uses
		/// Single, so each seated player's color needs exactly one entry; zero or several matches
		/// throw InvalidOperationException.
		/// </summary>
		[System.Serializable]
		public class PlayerColorSetting{
			public YAPlayer.PlayerColor playerColor;

			public Color finalScoreLabelColor;

			public Color playerColorIncard;

			public Color playerPosibleScore;
		}

		/// <summary>
		/// Filled by InitPlayerSubColors, keyed by player color. Two players with the same color
		/// make Dictionary.Add throw.
		/// </summary>
		protected readonly Dictionary<YAPlayer.PlayerColor, YAPlayerColorsSetting> playerColorValues = new Dictionary<YAPlayer.PlayerColor, YAPlayerColorsSetting>();
		
		private const string timeParamName = "time";

		[SerializeField] private ScrollRect scroll;
		[SerializeField] private RectTransform contentParent;
		[SerializeField] private HybridCardHeader header;
		[SerializeField] protected HybridCardRow footer;
		[SerializeField] protected YAAlarmClock timer;
		[SerializeField] protected Animator clockIconAnimator;
		[SerializeField] private Transform timerContainer;
		[SerializeField] private MultiImage playerBaner;
		[SerializeField] private TMPro.TextMeshProUGUI finalScoreLabel;
		[SerializeField] private PlayerColorSetting[] playerColorsSetting;
		[SerializeField] private bool debugMode = false;

		/// <summary>
		/// The row lambdas created in FindRows read this field at click time, so it may be set or
		/// replaced after Init. When it is null, clicks are ignored.
		/// </summary>
		protected System.Action<CardRowType,Vector3,int> clickListener;
		
		/// <summary>
		/// Subclasses returning false turn the ScrollingEnabled setter into a no-op, leaving the
		/// ScrollRect as it is.
		/// </summary>
		protected virtual bool EnableScrollInCard => true;
		
		protected List<IChangePlayerCount> elements = new List<IChangePlayerCount>();
		protected Dictionary<CardRowType, IRow> rows = new Dictionary<CardRowType, IRow>();

		public bool DebugMode{
			get { return debugMode; }
		}
		
		public YAAlarmClock Timer
		{
			get { return timer; }
		}

		protected virtual HybridCardHeader Header
		{
			get { return header; }
		}

		public virtual bool ScrollingEnabled
		{
			get { return scroll.enabled; }
			set
			{
				if(EnableScrollInCard)
					scroll.enabled = value; 
			}
		}

		/// <summary>
		/// Meant to run once. A second call registers the same row types again, and Dictionary.Add
		/// throws. FindRows must come before ResetAllRowValues, because before that the rows map is
		/// empty and nothing would be reset.
		/// </summary>
		public virtual void Init() {
			elements.Add(header);
			elements.Add(footer);
			FindRows();
			ResetAllRowValues();
			if(clockIconAnimator != null)
			{
				// Removing before adding keeps at most one UpdateTimeInAnimator subscription on
				// the timer.
				timer.OnUpdate -= UpdateTimeInAnimator;
				timer.OnUpdate += UpdateTimeInAnimator;
			}

		}

		public virtual UnityEngine.UI.Button GetMoveButton(CardRowType type, int collum)
		{
			// The indexer throws KeyNotFoundException for a type FindRows never registered. The
			// null check only covers a null value that was stored.
			var row = this.rows[type];
			return row == null ? null : row.GetMoveButton(collum);
		}
		
		protected void UpdateTimeInAnimator()
		{
			// Integer division and a cast truncate the timer value. For example, 4500 becomes 4,
			// which feeds the animator's "time" integer parameter.
			var timeValue = (int) (timer.getCurrentTime() / 1000);
			clockIconAnimator.SetInteger(timeParamName, timeValue);
		}


		protected void InitPlayerSubColors(YAPlayer[] players)
		{
			playerColorValues.Clear();

			foreach (YAPlayer p in players)
			{
				// Copies the matching setting's three colors into a YAPlayerColorsSetting for each
				// player.
				var setting = playerColorsSetting.Single(x => x.playerColor == p.getColor());
				YAPlayerColorsSetting subColors = new YAPlayerColorsSetting();
				subColors.finalScoreLabelColor = setting.finalScoreLabelColor;
				subColors.playerColorIncard = setting.playerColorIncard;
				subColors.playerPosibleScore = setting.playerPosibleScore;
				playerColorValues.Add(p.getColor(), subColors);
			}

		}
		
		
		public void DestroyAndReset()
		{
			timer.stop();
			clickListener = null;
			Destroy(gameObject);
		}
		
		public void SetOnRowClickListener(Action<CardRowType, Vector3, int> action){
			clickListener = action;
		}
		
		public virtual void SetLocalization(Dictionary<CardRowType, string> map){
			foreach(var row in rows.Values){
				row.setLabel(map[row.getRowType()]);
			}
		}

		public virtual void SetPlayerCount(int playerCount){
			foreach(var element in elements){
				element.setPlayerCount(playerCount);
			}
		}

		/// <summary>
		/// Only direct children of each container are inspected. A child without IRow can still
		/// join elements. The footer row is added after the scan, so a child row with the footer's
		/// type makes Add throw.
		/// </summary>
		public virtual void FindRows(){
			foreach(var container in GetRowsContainers())
				for(int i = 0; i < container.childCount; i++){
					var row = container.GetChild(i);
					var rowScript = row.GetComponent<IRow>();
					if(rowScript != null){
						rowScript.SetOnClickListener((type, position, col) => {
							if(clickListener != null)
								clickListener(type, position, col);
						});
						rows.Add(rowScript.getRowType(), rowScript);
					}
					var element = row.GetComponent<IChangePlayerCount>();
					if(element != null)
						elements.Add(element);
				}
			rows.Add(footer.getRowType(), footer);
		}

		/// <summary>
		/// An unknown row type is skipped, with a log only in debug mode, instead of throwing. The
		/// score is written to the column at localPlayerPosition.
		/// </summary>
		public virtual void SetScore(int localPlayerPosition, CardRowType rowType, int collum, int value){
			if(!rows.ContainsKey(rowType)){
				if (DebugMode)
				{
					Debug.LogError("cant find row by type " + rowType);
				}
				return;
			}
			rows[rowType].setColumnItemScore(localPlayerPosition, value);
		}

		public virtual void ResetAllRowValues(){
			foreach(var row in rows.Values){
				row.resetAllColumnsScore();
			}
		}

		public virtual void ShowButtonsForMove(CardRowType rowType, int score, int collum)
		{
			rows[rowType].ShowMoveButton(score, collum);
		}

		public virtual void HideButtonsForMove(CardRowType row, int score, int collum){
			rows[row].HideMoveButton(score, collum);
		}

		public virtual void SetUserActiveColorForRowType(CardRowType[] userActiveRows){
			// Both arrays follow the dictionary's enumeration order. Only the first player's
			// possible-score color is used below, so an empty palette throws
			// IndexOutOfRangeException once any row matches.
			Color[] playerColors = playerColorValues.Values.Select(colors => colors.playerColorIncard).ToArray();
			Color[] possibleColors = playerColorValues.Values.Select(colors => colors.playerPosibleScore).ToArray();
			
			foreach(CardRowType rowType in userActiveRows){
				if(rows.ContainsKey(rowType)){
					var row = rows[rowType];
					// The final-score row keeps its own coloring even when it is listed as active.
					if (row.getRowType() == CardRowType.FINAL_SCORE) continue;
					row.setScoreColor(playerColors, possibleColors[0]);
				}
			}

		}

		public virtual void SetNonUserActiveRowsColor(CardRowType[] nonUserActiveRows, Color color){
			foreach(CardRowType rowType in nonUserActiveRows){
				if(rows.ContainsKey(rowType)){
					var row = rows[rowType];
					// Fills all four score slots, and the possible-score color, with the same
					// color.
					row.setScoreColor(new []{color,color,color,color}, color);
				}
			}
		}

		public virtual void SetPlayers(YAPlayer[] players)
		{
			Header.SetPlayers(players);
			InitPlayerSubColors(players);
		}

		public virtual void setCurrentPlayer(int localPlayerIndex)
		{
			Header.SetCurrentPlayer(localPlayerIndex);
			
		}


		public virtual void setCardEnvColor(YAPlayer.PlayerColor color)
		{
			// The sprite name is the lowercased enum name appended to "final_score_banner_". The
			// label color requires that color in playerColorValues, so SetPlayers must have run;
			// otherwise a KeyNotFoundException is thrown.
			playerBaner.SetSpriteName("final_score_banner_" + color.ToString().ToLower());
			finalScoreLabel.color = playerColorValues[color].finalScoreLabelColor;
		}

		public void SetTimerActive(bool b)
		{
			if (DebugMode)
			{
				Debug.LogError("Enable Timer : " + b);
			}
			
			timerContainer.SetVisible(b);
			
		}

		public void setPlayerGesture(int localPlayerPosition, string gesture)
		{
			// A null or empty gesture hides the icon; the sprite name is still assigned.
			Header.PlayersHeader[localPlayerPosition].Gesture.SetVisible(!string.IsNullOrEmpty(gesture));
			Header.PlayersHeader[localPlayerPosition].Gesture.SetSpriteName(gesture);
		}

		public virtual void SetDiceValueForPlayer(int localPlayerPosition, int getMovesLeft)
		{
			Header.PlayersHeader[localPlayerPosition].DiceAmount = getMovesLeft.ToString();
		}

		public void SetPot(string potStr)
		{
			Header.SetPot(potStr);
		}

		public virtual void SetPlayersAvatarsColors(int i, YAPlayer.PlayerColor color)
		{
			Header.PlayersHeader[i].SetBackground(color);
		}

		/// <summary>
		/// Empty here so that subclasses can override it.
		/// </summary>
		public virtual void UpdateFinalScoreForPlayer(int getLocalPlayerPosition, YAPlayer player)
		{
			
		}

		public virtual void UpdateBonus63ScoresForPlayer(int localPlayerPosition, YAPlayer player)
		{
			
		}

		/// <summary>
		/// Override to scan several containers; each returned container is walked by FindRows.
		/// </summary>
		protected virtual RectTransform[] GetRowsContainers(){
			return new[]{contentParent};
		}
	}
}
