/*
 * Runs the client side of a dice round: it keeps turn state (current player, rolls left, input
 * locks, perk flags) between the player's input, server messages and the game panel. Input
 * handlers check locks and turn, then queue messages on PDClient, while roll, cup and
 * player-change handlers update state and drive IYAGamePanel. Most message handlers are empty
 * virtual hooks. init needs playerHash filled and gamePanel set, since it places players by index
 * and calls the panel.
 */
using games.renranex.client.parts;

using com.selmeren.client.data;
using games.renranex.common.cmd;
using games.renranex.common;
using games.renranex.client.engine;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using com.selmeren.nio;
using com.selmeren.util.support;
using com.selmeren.client.data.game;
using com.selmeren.util;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.content.dialogs.banking.view;
using com.selmeren.client.data.tracking;
using Logger = com.selmeren.util.Logger;

namespace games.renranex.client.engine
{
	public class YAEngine
	{
		public enum GameMode
		{
			None = -1,
			Unknown = 0,
			NormalTurnBase = 1,
			NormalRealTime = 2,
			Hybrid = 3,
			TripleTurnBase = 4,
			TripleRealTime = 5,
			PartyMode = 6,
		}

		public const int TURN_BASED_MODE = 0;
		public const int REAL_TIME_MODE = 1;

		/// <summary>
		/// The card modes and turn modes as checkGameMode names them: casual is the one-column
		/// card, a queue game is played turn by turn and a real-money game in real time.
		/// </summary>
		public const int MODE_CASUAL = YAProtocol.MODE_NORMAL;
		public const int TURN_MODE_QUEUE = TURN_BASED_MODE;
		public const int TURN_MODE_REAL_MONEY = REAL_TIME_MODE;



		protected PDClient client;
		/// <summary>
		/// Own player, matched in init by id or, when snooping, by reference; turn checks compare
		/// currentPlayer with it by reference.
		/// </summary>
		protected YAPlayer myPlayer;


		protected GameMode gameMode;

		protected int mode;

		protected IYAGamePanel gamePanel;
		/// <summary>
		/// Index of the own player, -1 until init finds one; cup and roll handlers compare with it
		/// to release userLock.
		/// </summary>
		protected int myPlayerIndex = -1;

		protected bool perkScoreHelper;
		protected bool perkBonusHelper;
		protected bool perkDiceHelper;

		/// <summary>
		/// What the dice sorter reflected after the last roll; reset to -1 and null on init and
		/// each player change.
		/// </summary>
		protected int lastDiceHelperType;
		protected int[] lastDiceHelperKinds;

		protected int state;

		/// <summary>
		/// True blocks throw, hold and move; set by a sent throw and to snoop in init, cleared by
		/// userUnlock, cancelRoll and own cup or roll events.
		/// </summary>
		protected bool userLock;
		/// <summary>
		/// True from shakeCup until rollAction, hideCup, cancelRoll or a player change; while set,
		/// hold and unhold presses are ignored.
		/// </summary>
		protected bool shakeAnimStarted;
		/// <summary>
		/// Round-trip time in ms of the last own roll, or -1 when none is measured; sent with the
		/// next throw request and then reset.
		/// </summary>
		protected int delay = -1;

		protected YAPlayer currentPlayer;
		/// <summary>
		/// Id of the player who rolled last, -1 for none; rollImpl uses it to hide that player's
		/// cup when someone else rolls.
		/// </summary>
		protected int lastPlayerMovesId;
		protected bool snoop;
		protected bool isTutorial;
		protected bool tutorialThrowLock;

		protected YAGame game;

		/// <summary>
		/// Row the tutorial expects next; in a tutorial userMove refuses every other row, and a
		/// sent throw sets it to -1.
		/// </summary>
		protected int waitingForCell;

		/// <summary>
		/// Rolls left this turn: a throw needs more than 0, hold and move need less than 3, so 3
		/// means nothing rolled yet.
		/// </summary>
		protected int rollLeft;

		/// <summary>
		/// Players by id; init writes each into an array at getIndex(), so indexes must be distinct
		/// and lie in 0..Count-1.
		/// </summary>
		protected Dictionary<int, YAPlayer> playerHash = new Dictionary<int, YAPlayer>();

		protected long timeWhenReqSent = 0;

		

		private Action<long> jackPotUpdate;
		/// <summary>
		/// Add and remove lock the instance, so concurrent subscriptions do not lose each other;
		/// setJackpot raises it with the new value.
		/// </summary>
		public event System.Action<long> JackPotUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { jackPotUpdate += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { jackPotUpdate -= value; }
		}


		public long jackpot
		{
			get;
			private set;
		}

		public YAEngine(PDClient client)
		{
			this.client = client;
		}

		public int Mode
		{
			get { return mode; }
		}

		public IYAGamePanel GetGamePanel()
		{
			return gamePanel;
		}

		public virtual void newRound(SYANewRoundMsg m)
		{
		}

		public virtual void stopTimers()
		{
		}

		public virtual void resumeTimers()
		{
		}

		/// <summary>
		/// Tracks a purchase only when a perk turns from off to on, then stores all three flags;
		/// perks needs three entries.
		/// </summary>
		public void activatePerks(bool[] perks)
		{
			if (!perkScoreHelper && perks[0]) Tracker.perkPurchase("CARD_FILLER", com.selmeren.client.Env.GetInt("SCORE_HELPER_PRICE"));
			if (!perkBonusHelper && perks[1]) Tracker.perkPurchase("BONUS_HELPER", com.selmeren.client.Env.GetInt("BONUS_HELPER_PRICE"));
			if (!perkDiceHelper && perks[2]) Tracker.perkPurchase("DICE_SORTER", com.selmeren.client.Env.GetInt(2));

			perkScoreHelper = perks[0];
			perkBonusHelper = perks[1];
			perkDiceHelper = perks[2];
			// The sorter flag counts only on the own turn; rollLeft < 3 tells the panel a roll was
			// already made.
			gamePanel.activatePerks(currentPlayer,
				perkScoreHelper,
				perkBonusHelper,
				currentPlayer == myPlayer && perkDiceHelper,
				rollLeft < 3,
				currentPlayer == myPlayer,
				mode);
		}

		protected virtual GameMode checkGameMode()
		{
			return GameMode.Unknown;
		}

		public int getHoldedValueCount(int value)
		{
			return gamePanel.getHoldedValueCount(value);
		}

		public int getDieValue(int index)
		{
			return gamePanel.getDieValue(index);
		}

		public virtual void setCurrentPlayer(int id)
		{
		}

		public virtual void loseMove(int time)
		{
		}

		public virtual void hold(SYAHoldMsg m)
		{
		}

		public virtual void reservedTime(int time)
		{
		}

		public void userUnlock()
		{
			userLock = false;
		}

		/// <summary>
		/// Undoes the locks a throw set; the throw button comes back only on the own turn when not
		/// snooping.
		/// </summary>
		public void cancelRoll()
		{
			userLock = false;
			shakeAnimStarted = false;
			if (currentPlayer == myPlayer && !snoop)
				gamePanel.setThrowButtonEnabled(true);
		}

		public virtual void lastPlayerQuestion()
		{
		}

		public virtual void setJackpot(long jackpot)
		{
			this.jackpot = jackpot;
			if (jackPotUpdate != null)
				jackPotUpdate(jackpot);
		}

		public virtual void cardCorrection(SYACardCorrectionMsg m)
		{
		}

		public virtual void roll(SYARollMsg m)
		{
		}

		public virtual void move(SYAMoveMsg m)
		{
		}

		public virtual void oppMove(SYAOppMoveMsg m)
		{
		}

		public virtual void initCardMsg(SYAInitCardMsg m)
		{
		}

		/// <summary>
		/// Tutorial step: stores the row the next move must use and points the panel's tutorial
		/// arrow at it together with the own player's index.
		/// </summary>
		public void enableRoll(com.selmeren.nio.Msg.Int m)
		{
			waitingForCell = m.Value;
			gamePanel.enableTutorialArrow(waitingForCell, myPlayerIndex);
		}

		public virtual void tutorialTop13(int myPlace)
		{
		}

		public void showTutorialArrow(YATutorialEngine.UITutorialArrow m)
		{
			gamePanel.showTutorialArrow(m.x, m.y);
		}

		/// <summary>
		/// Sets the tutorial throw lock: in a tutorial throwButtonPress then ignores presses until
		/// selectCurrentPlayerImpl clears it.
		/// </summary>
		public void setTutorialThrowEnabled()
		{
			tutorialThrowLock = true;
		}

		public virtual void snoopOk(SYASnoopMsg m)
		{
		}

		public virtual void setScore(int score)
		{
		}

		public virtual void restore(SYARestoreMsg m)
		{
		}

		public virtual void playerWantNextRound(string name, bool want)
		{
		}

		public virtual void playerLeaveTheGame(int playerId)
		{
		}

		public virtual void endGame()
		{
		}

		public virtual void reset()
		{
		}

		public void updatePlayersStatus()
		{
			gamePanel.updatePlayersStatus();
		}

		public void onIntroFinished()
		{
			client.addMsg(new com.selmeren.nio.Msg(504));
		}

		public virtual void init(bool snoop, int mode, long roundId, bool isTutorial, YAGame game, YAPlayer myPlayer)
		{
			this.mode = mode;
			this.snoop = snoop;
			this.isTutorial = isTutorial;
			this.game = game;

			gameMode = checkGameMode();

			userLock = snoop;
            shakeAnimStarted = false;

			YAPlayer[] players = new YAPlayer[playerHash.Count];
			myPlayerIndex = -1;
			foreach (YAPlayer p in playerHash.Values)
			{
				players[p.getIndex()] = p;
				// Playing, the own player is the one whose id matches Env.GetMe; snooping, it is
				// the player object passed in.
				if ((!snoop && p.getId() == com.selmeren.client.Env.GetMe().getId()) || (snoop && myPlayer == p))
				{
					myPlayerIndex = p.getIndex();
					this.myPlayer = p;
				}
			}

			myPlayer.getCard().calcTotal(0);
			initCard(players);

			gamePanel.resetDice();

			state = 1;
			lastPlayerMovesId = -1;

			timeWhenReqSent = 0;

			delay = -1;
            lastDiceHelperKinds = null;
            lastDiceHelperType = -1;

			gamePanel.init(snoop, mode, roundId, playerHash, isTutorial, game, myPlayer);
		}

		public virtual void initCard(YAPlayer[] array)
		{
		}




		
		public void throwButtonPress()
		{
			if (isTutorial && tutorialThrowLock) return;

			tutorialThrowLock = false;
			// Only the own unlocked, non-snooping player with rolls left may throw; locking here
			// stops a second press sending a duplicate.
			if (!userLock && currentPlayer == myPlayer && rollLeft > 0 && !snoop)
			{
				userLock = true;

				gamePanel.setCurrentPlayer(myPlayer, 0);
				gamePanel.hideCursor();

				gamePanel.setThrowButtonEnabled(false);

				// Message 501 carries the previous roll's delay: a request sent at 1000 ms and
				// answered at 1180 ms makes the next throw send 180.
				com.selmeren.nio.Msg.Int m = new com.selmeren.nio.Msg.Int((short)501, delay);
				client.addMsg(m);
				
				timeWhenReqSent = JavaSystem.currentTimeMillis();

				delay = -1;
				if (isTutorial) waitingForCell = -1;
				Logger.debug("throwButtonPress() button = false");
				TrackerAWS.IngameEvent(Evt.ROLL_PRESSED, EvtLoc.INGAME, GetGameInfoForTracker());
			}
			else
			{
				string curPlStr = currentPlayer != null ? currentPlayer.getName() : "null";
				Logger.debug("rollButtonPress() can't send msg: userLock = " + userLock + ", curPl = " + curPlStr + ", rollLeft = " + rollLeft);
			}
		}

		public void perksButtonPress()
		{
			if (!snoop && com.selmeren.client.Env.GetBoolean(DefaultKeySet.ENABLE_PERKS, false))
			{
				client.getPerksDialog().buyPerks();
				RectTransform rt = client.getPerksDialog().GetView<PerksDialogViewPhone>().RectTransform;
				rt.anchoredPosition3D = new Vector3(rt.anchoredPosition3D.x, rt.anchoredPosition3D.y, -100f);
			}
		}

		public void userMove(int col, int row)
		{
			Logger.debug("userMove(" + col + ", " + row + ")");
			// Moves need the own unlocked turn after a roll; negative rows and cells with negative
			// getPoints are only logged.
			if (!userLock && currentPlayer == myPlayer && rollLeft < 3 && !snoop)
			{
				if (waitingForCell != row && isTutorial)
				{
					Logger.debug("tutorial lock");
				}
				else if (row >= 0)
				{
					int points = myPlayer.getCard().getPoints(col, row);
					if (points >= 0)
					{
						CYAMoveMsg m = new CYAMoveMsg();
						m.col = col;
						m.row = row;
						client.addMsg(m);
						TrackerAWS.IngameEvent(Evt.SCORE_SUBMITTED, EvtLoc.INGAME, GetGameInfoForTracker(), points);
					}
					else
					{
						Logger.debug("card.move() fail: points = " + points + " card.value = " + myPlayer.getCard().getValue(col, row));
					}
				}
				else
				{
					Logger.debug("userMove() fail: row = " + row);
				}
			}
			else
			{
				Logger.debug("userMove() fail: userLock = " + userLock + " player = " + (currentPlayer == myPlayer) + " rollLeft = " + rollLeft + " snoop = " + snoop);
			}
		}

		public void userUnhold(int dieIndex)
		{
			if (!shakeAnimStarted && !userLock && currentPlayer == myPlayer && rollLeft < 3 && !snoop)
			{
				CYAHoldMsg m = new CYAHoldMsg();
				m.dieIndex = dieIndex;
				m.hold = false;
				client.addMsg(m);
			}
		}

		public void userHold(int dieIndex)
		{
			if (!shakeAnimStarted && !userLock && currentPlayer == myPlayer && rollLeft < 3 && !snoop)
			{
				com.selmeren.client.Env.GetAudioSystem().play("SD_SELECT_DICE");

				CYAHoldMsg m = new CYAHoldMsg();
				m.dieIndex = dieIndex;
				m.hold = true;
				// The panel is updated before the request is queued, without waiting for the
				// server's hold reply.
				ForceCheckAllDiceHold(dieIndex);
				client.addMsg(m);
			}
		}

		private void ForceCheckAllDiceHold(int dieIndex)
		{
			gamePanel.ForceCheckAllDiceHold(dieIndex);
		}

		protected virtual void showCup(int playerId)
		{
			YAPlayer p = playerHash.Get(playerId);
			int index = p.getIndex();
			if (index == myPlayerIndex) userLock = false;
			gamePanel.showCup(index);
		}

		protected virtual void hideCup(int playerId)
		{
			YAPlayer p = playerHash.Get(playerId);
			int index = p.getIndex();
			if (index == myPlayerIndex) userLock = false;
			shakeAnimStarted = false;
			gamePanel.hideCup(index, p.getColorName());
		}

		/// <summary>
		/// Sets shakeAnimStarted, which blocks hold and unhold until rollAction clears it; the
		/// panel gets rollLeft &gt;= 2 as a flag.
		/// </summary>
		protected virtual void shakeCup(int playerId, int rollLeft)
		{
			shakeAnimStarted = true;
			YAPlayer p = playerHash.Get(playerId);
			int index = p.getIndex();
			if (index == myPlayerIndex) userLock = false;
			com.selmeren.client.Env.GetAudioSystem().play(com.selmeren.client.Env.GetString("SD_SHAKE"));
			gamePanel.shakeCup(p.getIndex(), rollLeft >= 2, p.getColorName());
		}

		public void checkAllDiceHolded()
		{
			if (currentPlayer == myPlayer && !snoop)
			{
				gamePanel.checkAllDiceHolded();
			}
		}

		/// <summary>
		/// checkAllDiceHolded runs before currentPlayer changes, so it applies to the outgoing
		/// player; cleared sorter memory lets the new turn's first roll show the sorter.
		/// </summary>
		public virtual void selectCurrentPlayerImpl(YAPlayer player, int delay)
		{
			checkAllDiceHolded();
			shakeAnimStarted = false;
            lastDiceHelperKinds = null;
            lastDiceHelperType = -1;
			tutorialThrowLock = false;
			currentPlayer = player;
			gamePanel.setRollLeft(rollLeft);
			gamePanel.setRandomDiceFinalPos(!(perkDiceHelper && currentPlayer == myPlayer));
		}

		public void setRollLeft(int rollLeft)
		{
			this.rollLeft = rollLeft;
			gamePanel.setRollLeft(rollLeft);
		}

		/// <summary>
		/// Stores rollLeft, unlocks and measures delay for an own roll, hands dice to the panel,
		/// hides the previous roller's cup, then shakes this one.
		/// </summary>
		public void rollImpl(int[] values, int rollLeft, int playerId)
		{
			this.rollLeft = rollLeft;
			YAPlayer p = playerHash.Get(playerId);
			int index = p.getIndex();

			if (index == myPlayerIndex)
			{
				userLock = false;
				if (timeWhenReqSent > 0)
				{
					delay = (int)(JavaSystem.currentTimeMillis() - (long)timeWhenReqSent);
				}
			}

			gamePanel.roll(p, values, rollLeft, playerId, (perkDiceHelper && currentPlayer == myPlayer), index == myPlayerIndex);
			// The previous roller's cup is hidden only when a different player rolls; repeated
			// rolls by the same player keep their cup.
			if (lastPlayerMovesId >= 0 && lastPlayerMovesId != playerId)
			{
				YAPlayer pLast = playerHash.Get(lastPlayerMovesId);
				gamePanel.hideCup(pLast.getIndex(), pLast.getColorName());
			}

			shakeCup(playerId, rollLeft);
			lastPlayerMovesId = playerId;
		}

		public void rollAction()
		{
			//rollAction() packed in "running queue" so getRollLeft() returns value from next roll. 
			//so store rollLeft in runnable.
			gamePanel.setRollLeft(rollLeft);
			

			if (currentPlayer == myPlayer && !snoop)
				gamePanel.setThrowButtonEnabled(true);

			int[] findKind = currentPlayer.getCard().getDiceHelperCountOfKind();

			if (perkDiceHelper && currentPlayer == myPlayer && currentPlayer.getCard().getDiceHelperType() > 0)
			{
				// The sorter popup shows only when type or kinds changed; type 2 with equal counts
				// twice in a row shows it once.
				if (lastDiceHelperType != currentPlayer.getCard().getDiceHelperType() || !gamePanel.diceHelperKindCheckEquals(findKind, lastDiceHelperKinds))
				{
					//Show popup panel "Sorter" with current status
					gamePanel.showDiceHelperPart(currentPlayer.getCard().getDiceHelperType());
				}
			}

			lastDiceHelperKinds = findKind;
			lastDiceHelperType = currentPlayer.getCard().getDiceHelperType();

			gamePanel.rollAction();

			// The special animation plays whenever isYathzee is true unless
			// DISABLE_ROYALDICE_ANIMATION is set.
			if (currentPlayer.getCard().isYathzee())
			{
				Logger.debug("ROYALDICE!!!");
				//Check if game scheme want show new animation within royal dice. If not - show old animation
				if (!com.selmeren.client.Env.GetBoolean("DISABLE_ROYALDICE_ANIMATION", false))
				{
					gamePanel.showRoayldiceAnimation(currentPlayer);
				}
			}
			shakeAnimStarted = false;
		}

		/// <summary>
		/// Cursor only on the own unsnooped turn; the card is refreshed for everyone.
		/// </summary>
		public void postRollActions()
		{
			if (currentPlayer == myPlayer && !snoop)
			{
				gamePanel.showCursor();
			}
			gamePanel.updateCard();
		}

		public void initDies(int[] values, bool[] hold, int playerId, bool snoop)
		{
			YAPlayer p = playerHash.Get(playerId);

			// Restored dice state: a snooper stays locked, but showCup below clears userLock again
			// when playerId is the own player's.
			this.userLock = snoop;
			this.shakeAnimStarted = false;

			lastPlayerMovesId = playerId;

			showCup(playerId);
			gamePanel.initDies(p, values, hold, (perkDiceHelper && currentPlayer == myPlayer), currentPlayer == myPlayer);

			lastPlayerMovesId = playerId;
			checkAllDiceHolded();
		}



		public int getRollLeft()
		{
			return rollLeft;
		}

		public YAPlayer GetCurrentPlayer()
		{
			return currentPlayer;
		}

		/// <summary>
		/// Compares ids with Env.GetMe rather than the myPlayer reference; currentPlayer must be
		/// set.
		/// </summary>
		public bool isMeCurrentPlayer()
		{
			return currentPlayer.getId() == com.selmeren.client.Env.GetMe().getId();
		}

		public virtual void nextMove()
		{
		}

		public virtual void onRoundFinished()
		{
		}


		public int getTurnMode()
		{
			if (game == null) return YAEngine.TURN_BASED_MODE;
			return game.getTurnMode();
		}
		


		public static com.selmeren.client.RoomListParser.Room? GetSavedRoom()
		{
			// PlayerPrefs yields an empty string and 0 for missing keys, so a room exists only
			// with a non-empty address and positive port.
			string adress = PlayerPrefs.GetString("RDRoomServer");
			int port = PlayerPrefs.GetInt("RDRoomPort");
			if (!string.IsNullOrEmpty(adress) && port > 0)
			{
				return new com.selmeren.client.RoomListParser.Room(adress, port);
			}

			return null;
		}

		public static void SaveLastNormalRoom(string adress, int port)
		{
			PlayerPrefs.SetString("RDRoomServer", adress);
			PlayerPrefs.SetInt("RDRoomPort", port);
		}

		public static void ClearSavedRoom()
		{
			PlayerPrefs.DeleteKey("RDRoomServer");
			PlayerPrefs.DeleteKey("RDRoomPort");
		}

		public virtual void showFinishedGame(SYAFinishedGameInfoMsg msg, bool gameChannelReadOnly)
		{
		}



		public GameMode getGameMode()
		{
			return gameMode;
		}

		/// <summary>
		/// Builds tracker data from the global game and own player, not this engine; null when
		/// there is no game or card.
		/// </summary>
		public static TrackerAWS.YAGameInfo GetGameInfoForTracker()
		{			
			BasicGame bg = com.selmeren.client.Env.GetMyGame();
			YAPlayer myPlayer = com.selmeren.client.Env.GetMe<YAPlayer>();
			YACard card = myPlayer.getCard();
			if (bg != null && card != null)
			{								
				return new TrackerAWS.YAGameInfo(bg.getGsid(), bg.getTypeForTracker(), bg.getJoinPrice(), card.getTotalPoints(), card.getMovesLeft());
			}
			return null;
		}

		public bool resultScreenIsVisible()
		{
			return gamePanel.resultScreenIsVisible();
		}

	}
}
