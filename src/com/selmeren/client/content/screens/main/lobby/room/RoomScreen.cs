/*
 * Shows the lobby's games as a grid of tiles in a scroll view, and sends the join, create-game and
 * practice requests to the server. synch registers the screen as a listener on the games list and
 * copies the accepted games into items. It then pads items with placeholder entries, sorts them,
 * and renders only the rows the scroll position reveals. UpdateVisibleRows works out that row
 * range, and RenderItems reuses, pools or creates tiles to match it. itemChanged keeps items in
 * step with later list changes. init must run before any other call because it creates the lists
 * and hooks up the buttons and the scroll listener.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.client.data;
using com.selmeren.client.data.game;
using com.selmeren.client.data.list;
using com.selmeren.client.data.tracking;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.util;
using com.selmeren.util.geom;
using com.selmeren.util.support;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.selmeren.client.content.screens.main.lobby.room
{

	//modules  lobby rooms list - main screen, here user choses a label for a new game soon to be created or joins existing
	public class RoomScreen : RectTransformPanel, ItemListener
	{
		/// <summary>
		/// Marks placeholder entries: the comparator sorts them after real games, and hiding the
		/// create button trims them off the end.
		/// </summary>
		protected const int EMPTY_GAME_ID = -1;
		/// <summary>
		/// Extra rows rendered above and below the viewport, so their tiles already exist as they
		/// scroll in.
		/// </summary>
		protected const int VISIBLE_ROWS_OFFSET = 1;

		[SerializeField]
		protected Button play;
		[SerializeField]
		Button createGame;
		[SerializeField]
		Button practice;
		[SerializeField]
		Button back;

		[SerializeField]
		ScrollRect scroller;
		[SerializeField]
		Transform scrollContainer;

		/// <summary>
		/// Pool of detached tiles keyed by concrete type; ReleaseRowView fills it and GetRenderer
		/// drains it.
		/// </summary>
		protected readonly Dictionary<Type, Stack<AbstractGameTile>> tilesCache = new Dictionary<Type, Stack<AbstractGameTile>>();
		/// <summary>
		/// Games and placeholders in display order; entry i sits in row i / TILES_IN_ROW and column
		/// i % TILES_IN_ROW.
		/// </summary>
		protected List<BasicGame> items;
		protected List<AbstractGameTile> tiles;
		protected IComparer<BasicGame> itemsComparator;
		private Dimension TILE_SIZE;

		/// <summary>
		/// visibleTiles holds the tiles currently on screen; visibleTilesNew is scratch space that
		/// RenderItems fills and then swaps in, so no map is allocated per scroll.
		/// </summary>
		protected Dictionary<BasicGame, AbstractGameTile> visibleTiles = new Dictionary<BasicGame, AbstractGameTile>();
		private Dictionary<BasicGame, AbstractGameTile> visibleTilesNew = new Dictionary<BasicGame, AbstractGameTile>();

		/// <summary>
		/// Positions in items that need a fresh tile during one RenderItems pass; emptied at its
		/// end.
		/// </summary>
		private readonly Dictionary<int, BasicGame> visibleItemsNew = new Dictionary<int, BasicGame>();

		/// <summary>
		/// Layout settings used by SyncPos and UpdateVisibleRows; ITEMS_PER_SCREEN is the grid size
		/// that FillWithEmptyGames pads up to while few real games exist.
		/// </summary>
		[SerializeField]
		int TILES_OFFSET_LEFT = 20, TILES_OFFSET_TOP = 10, ITEMS_PER_SCREEN = 12, TILES_IN_ROW = 3, TILES_V_GAP = 9, TILES_H_GAP = 16;

		/// <summary>
		/// Row range from the last UpdateVisibleRows; itemChanged compares positions against
		/// lastVisibleRow to decide whether to redraw.
		/// </summary>
		private int firstVisibleRow, lastVisibleRow;

		[SerializeField]
		protected Vector2 TILE_SIZE_EDITOR = new Vector2(205, 133);

		[NonSerialized] public bool playNowGame = false;

		/// <summary>
		/// Loads the prefab and runs init on it, so callers get a ready screen.
		/// </summary>
		public static T Create<T>() where T : RoomScreen
		{
			var result = Env.GetPrefab2<T>("lobby/RoomScreenMoney");
			result.init();
			return result;
		}

		protected virtual void init()
		{
			// Must be set before the scroll listener below can fire, because the row maths reads
			// TILE_SIZE.
			TILE_SIZE = new Dimension(TILE_SIZE_EDITOR);

			play.AddOnClickListenerSafe(OnPlay);
			createGame.AddOnClickListenerSafe(OnCreateGame);
			// The practice button is optional and starts hidden and non-interactable;
			// setPracticeEnabled must enable it before canStartPractice can show it.
			if (practice != null)
			{
				practice.onClick.AddListener(OnPractice);
				practice.SetVisible(false);
				practice.interactable = false;
			}
			back.onClick.AddListener(OnBack);

			items = new List<BasicGame>(10);
			tiles = new List<AbstractGameTile>(10);
			itemsComparator = new BasicComparator();
			scroller.onValueChanged.AddListener((v2) =>
			{
				UpdateVisibleRows();
			});
		}

		/// <summary>
		/// Returns true only when the player state is 1 and either a join or a create message was
		/// sent. A guest without enough energy or balance gets false, with an OutOfMoneyOverlay
		/// unless the gift case applies.
		/// </summary>
		public bool playNow()
		{
			var client = Env.GetClient();
			var listener = client.listener;

			int playerState = listener.getPlayerState();
			// Any other state returns false and sends nothing.
			if (playerState == 1)
			{
				int lowestJoinPrice = getLowestJoinPrice();
				int priceToPay = getJoinPrice();

				//if available money or energy allow player to enter room require room join or purchase new
				if (Env.GetMe().isGuest())
				{
					// Energy is checked when the room theme is on, otherwise balance; for example,
					// a balance of 50 against a lowest price of 100 stops here.
					if (Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false) //energy
						? (Env.GetMe().getEnergy() - lowestJoinPrice < 0)
						: (Env.GetMe().getBalance() < lowestJoinPrice))
					{
						// At exactly zero, and with the gift flag on (the default), the method
						// returns quietly without the overlay.
						if ((Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false) ? (Env.GetMe().getEnergy() == 0) : (Env.GetMe().getBalance() == 0)) //energy
							&& Env.GetBoolean(DefaultKeySet.ITS_POSSIBLE_THAT_WE_GOT_A_GIFT, true))
						{
							return false;
						}
						else
						{
							new OutOfMoneyOverlay(null).Show();
							return false;
						}
					}
				}


				Tracker.playNow();

				BasicGame candidate = null;
				LinkedList<BasicGame> rooms = Env.GetGamesList().getItems();
				// Picks the auto-joinable room with the most players; the strict comparison keeps
				// the earlier room on a tie. In money mode guests are checked against the lowest
				// price and others against getJoinPrice; otherwise -1 is passed.
				foreach (BasicGame room in rooms)
				{
					bool joinAllowed = room.isAutoJoinAllowed(
						Env.GetBoolean(DefaultKeySet.MODE_MONEY, false) //money
							? (Env.GetMe().isGuest() ? lowestJoinPrice : priceToPay)
							: -1);

					if (joinAllowed)
					{
						if (candidate == null)
						{
							candidate = room;
						}
						else if (room.getPlayersCount() > candidate.getPlayersCount())
						{
							candidate = room;
						}
					}
				}

				if (candidate != null)
				{
					client.addMsg(new CJoin(326, candidate.getId(), -1));
					Tracker.playNowJoinGame(candidate.getJoinPrice());
				}
				else
				{
					// No room qualified: the flag is set and the invitation state cleared before
					// the listener's create message is sent.
					playNowGame = true;
					client.listener.invitedPlayers = null;
					client.listener.initChallengeDialog = false;
					client.addMsg(client.listener.getCreateGameMsg());
					Tracker.playNowCreateGame(priceToPay);

					// Switches to the waiting screen only when client.wfps is set.
					if (client.wfps != null)
					{
						client.contentPane.showScreen(GameScreenType.WAITING_FOR_PLAYERS);
					}
				}
				return true;

			}

			return false;
		}

		public void OnPlay()
		{
			playNow();
		}

		/// <summary>
		/// Guests go through playNow. Other players send the create message directly, and both the
		/// create and practice buttons are hidden afterwards.
		/// </summary>
		public void OnCreateGame()
		{
			//special player
			if (Env.GetMe().isGuest())
			{
				playNow();
			}
			else
			{
				var client = Env.GetClient();
				client.listener.invitedPlayers = null;
				client.listener.initChallengeDialog = false;
				client.addMsg(client.listener.getCreateGameMsg());
				canCreateNewGame(false); //prevent sending twice
				canStartPractice(false);
				Tracker.createGamePress();
				TrackerAWS.SimpleEvent(Evt.CREATE_GAME, EvtLoc.LOBBY, false);
			}
		}

		public void OnPractice()
		{
			// The message id depends on the tutorial flag; both buttons are hidden so the request
			// isn't repeated.
			Env.GetClient().addMsg(new Msg((short)(Env.GetBoolean(DefaultKeySet.ENABLE_TUTORIAL_BUTTON, false) ? 914 : 913)));
			canStartPractice(false);
			canCreateNewGame(false);
			Tracker.lobby("PRACTICE", "OPEN");

		}

		private void OnBack()
		{
			Env.GetClient().contentPane.showScreen(LobbyScreenType.HOME);
		}

		public int getCurrentJoinPrice()
		{
			return getLowestJoinPrice();
		}

		/// <summary>
		/// Returns -1 with the room theme on; otherwise the second entry of the rate series, so
		/// [10, 50, 100] gives 50. With fewer than two entries it falls back to 0.
		/// </summary>
		private int getJoinPrice()
		{
			if (Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false))
			{
				return -1;
			}
			else
			{
				List<int> priceRateSeries = UIUtils.getSeriesOfInt(
					Env.GetString(DefaultKeySet.POINT_RATE_SERIES));
				if (priceRateSeries.Count <= 1)
				{
					priceRateSeries = new List<int>()
					{
						0,0
					};
				}
				return (int)priceRateSeries[1];
			}
		}

		/// <summary>
		/// Returns 0 with the room theme on; otherwise the smallest entry of the series, so [50,
		/// 10, 100] gives 10. With fewer than two entries it falls back to 0.
		/// </summary>
		private int getLowestJoinPrice()
		{
			if (Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false))
			{
				return 0;
			}
			else
			{
				List<int> priceRateSeries = UIUtils.getSeriesOfInt(Env.GetString(DefaultKeySet.POINT_RATE_SERIES));
				if (priceRateSeries.Count <= 1)
				{
					priceRateSeries = new List<int>() {
						0,0
					};
				}

				int priceToPay = int.MaxValue;
				foreach (int price in priceRateSeries)
				{
					if (price < priceToPay) priceToPay = price;
				}
				return priceToPay;
			}
		}

		/// <summary>
		/// The create button's visibility is the state flag itself; FillWithEmptyGames pads only
		/// while it is visible.
		/// </summary>
		public virtual bool canCreateNewGame()
		{
			return createGame != null && createGame.IsVisible();
		}

		/// <summary>
		/// Acts only when the requested state differs from the current visibility, or when the
		/// button is missing. Showing pads items with placeholders. Hiding pops trailing
		/// placeholders, which relies on the comparator having put them last. Either way the
		/// visible rows are re-rendered.
		/// </summary>
		public virtual void canCreateNewGame(bool flag)
		{
			if (createGame == null || createGame.IsVisible() != flag)
			{
				if (createGame != null)
				{
					createGame.SetVisible(flag);
				}
				if (flag)
				{
					FillWithEmptyGames();
				}
				else
				{
					while (items.Count > 0 && items[items.Count - 1].getId() == EMPTY_GAME_ID)
					{
						items.RemoveAt(items.Count - 1);
					}
				}
				UpdateVisibleRows();
			}
		}

		/// <summary>
		/// Uses the container's anchoredPosition.y as the scroll offset. Example: 12 items, 3 per
		/// row and rows of 133 + 9 = 142 give a height of 4 * 142 = 568. At offset 300 with a
		/// 400-high viewport, firstVisibleRow = max(2 - 1, 0) = 1 and lastVisibleRow = min(700 /
		/// 142 + 1, 11 / 3) = min(5, 3) = 3.
		/// </summary>
		private void UpdateVisibleRows()
		{
			int size = items.Count;
			int fullYSize = TILE_SIZE.height + TILES_V_GAP;
			RectTransform scroller = (RectTransform)this.scroller.transform;
			RectTransform scrollContainer = (RectTransform)this.scrollContainer.transform;
			// Rounds the item count up to whole rows.
			scrollContainer.SetHeight(Math.Max((size + TILES_IN_ROW - 1) / TILES_IN_ROW, 0) * fullYSize);
			Rect rect = scroller.rect;
			Rectangle visibleRect = new Rectangle(0, (int)scrollContainer.anchoredPosition.y, (int)rect.width, (int)rect.height);
			firstVisibleRow = Math.Max(visibleRect.y / fullYSize - VISIBLE_ROWS_OFFSET, 0);
			lastVisibleRow = Math.Min(
					(visibleRect.y + visibleRect.height) / fullYSize + VISIBLE_ROWS_OFFSET,
					Math.Max(size - 1, 0) / TILES_IN_ROW);
			RenderItems(firstVisibleRow, lastVisibleRow);
		}

		/// <summary>
		/// Games still in range keep their tile, which moves into the new map and is repositioned.
		/// Games newly in range are queued for a tile. Whatever remains in the old map is detached
		/// and pooled. The maps are then swapped.
		/// </summary>
		private void RenderItems(int from, int to)
		{
			for (int i = from * TILES_IN_ROW; i < Math.Min((to + 1) * TILES_IN_ROW, items.Count); i++)
			{
				BasicGame game = items[i];
				if (visibleTiles.ContainsKey(game))
				{
					AbstractGameTile tile = visibleTiles[game];
					visibleTilesNew[game] = tile;
					visibleTiles.Remove(game);
					SyncPos(tile.RectTransform, i);
				}
				else
				{
					visibleItemsNew[i] = game;
				}
			}

			// Tiles left here belong to games that scrolled out of range or left items.
			foreach (AbstractGameTile obsolete in visibleTiles.Values)
			{
				obsolete.transform.SetParent(null, false);
				ReleaseRowView(obsolete);
			}
			foreach (KeyValuePair<int, BasicGame> item in visibleItemsNew)
			{
				AbstractGameTile game = GetRenderer(item.Value);
				game.SetGame(item.Value, this);
				visibleTilesNew[item.Value] = game;
				game.transform.SetParent(scrollContainer, false);
				SyncPos(game.RectTransform, item.Key);
			}
			// Clearing the old map before the swap leaves empty scratch space for the next pass.
			visibleItemsNew.Clear();
			visibleTiles.Clear();
			Dictionary<BasicGame, AbstractGameTile> tmp = visibleTiles;
			visibleTiles = visibleTilesNew;
			visibleTilesNew = tmp;
		}


		/// <summary>
		/// Id -1 selects EmptyBox and any other id BasicGameTile. A pooled tile of that type is
		/// reused if one exists, and RenderItems rebinds it with SetGame.
		/// </summary>
		protected virtual AbstractGameTile GetRenderer(BasicGame game)
		{
			Type key = game.getId() == -1 ? typeof(EmptyBox) : typeof(BasicGameTile);
			Stack<AbstractGameTile> recycler = tilesCache.Get(key);
			if (recycler != null && recycler.Count > 0)
			{
				return recycler.Pop();
			}
			else if (game.getId() == -1) //empty box
			{
				return EmptyBox.Create(this, TILE_SIZE_EDITOR);
			}
			else //basic game
			{
				return BasicGameTile.Create(game, TILE_SIZE_EDITOR);
			}
		}

		/// <summary>
		/// Example with the editor defaults: pos 4 is column 1, row 1, so x = 20 + 221 = 241 and y
		/// = 10 + 142 = 152.
		/// </summary>
		private void SyncPos(RectTransform tile, int pos)
		{
			tile.SetLocation(TILES_OFFSET_LEFT + (pos % TILES_IN_ROW) * (TILE_SIZE.width + TILES_H_GAP), TILES_OFFSET_TOP + (pos / TILES_IN_ROW) * (TILE_SIZE.height + TILES_V_GAP));
		}

		/// <summary>
		/// Reset unbinds the tile; the tile is then pushed onto the stack for its runtime type,
		/// which is created on first use.
		/// </summary>
		private void ReleaseRowView(AbstractGameTile view)
		{
			view.Reset();
			Type gameType = view.GetType();
			Stack<AbstractGameTile> recycler = tilesCache.Get(gameType);
			if (recycler == null)
			{
				recycler = new Stack<AbstractGameTile>();
				tilesCache[gameType] = recycler;
			}
			recycler.Push(view);
		}

		/// <summary>
		/// With fewer than ITEMS_PER_SCREEN - TILES_IN_ROW real games, pads up to ITEMS_PER_SCREEN
		/// entries; otherwise pads up to the end of the current row. With defaults 12 and 3: 4 real
		/// games get 8 placeholders, 10 get 2, and 9 get a whole extra row of 3.
		/// </summary>
		protected virtual void FillWithEmptyGames()
		{
			if (!canCreateNewGame())
			{
				return;
			}
			int emptyGamesCount = 0;
			int i;
			for (i = 0; i < items.Count; i++)
			{
				if (items[i].getId() == EMPTY_GAME_ID)
				{
					emptyGamesCount++;
				}
			}
			int filledGamesCount = items.Count - emptyGamesCount;
			int emptyBoxTargetNumber;
			if (filledGamesCount >= ITEMS_PER_SCREEN - TILES_IN_ROW)
			{
				emptyBoxTargetNumber = TILES_IN_ROW - filledGamesCount % TILES_IN_ROW;
			}
			else
			{
				emptyBoxTargetNumber = ITEMS_PER_SCREEN - filledGamesCount;
			}

			// Missing placeholders are appended; surplus ones are cut from near the end.
			if (emptyGamesCount < emptyBoxTargetNumber)
			{
				for (i = 0; i < emptyBoxTargetNumber - emptyGamesCount; i++)
				{
					BasicGame game = new BasicGame(EMPTY_GAME_ID);
					items.Add(game);
				}
			}
			else if (emptyGamesCount > emptyBoxTargetNumber)
			{
				int diff = emptyGamesCount - emptyBoxTargetNumber;
				items.RemoveRange(items.Count - 1 - diff, diff);
			}
		}

		/// <summary>
		/// Shows the button only if it is also interactable.
		/// </summary>
		public virtual void canStartPractice(bool flag)
		{
			if (practice != null)
				practice.SetVisible(flag && practice.interactable);
		}

		public virtual void setPracticeEnabled(bool flag)
		{
			if (practice != null)
				practice.interactable = flag;
		}

		public virtual void setTutorilaEnabled(bool flag)
		{
			setPracticeEnabled(flag);
		}

		/// <summary>
		/// The back button shows only when a home screen exists. The screen then subscribes to the
		/// games list and rebuilds, pads, sorts and renders items.
		/// </summary>
		public virtual void synch()
		{
			back.SetVisible(Env.GetClient().contentPane.homeScreen != null);
			Clear();
			Env.GetGamesList().addListener(this);
			LinkedList<BasicGame> games = Env.GetGamesList().getItems();
			foreach (BasicGame g in games)
			{
				if (accept(g))
				{
					items.Add(g);
				}
			}
			FillWithEmptyGames();
			resort();
		}

		/// <summary>
		/// Stops listening and empties items.
		/// </summary>
		public virtual void desynch()
		{
			Env.GetGamesList().removeListener(this);
			Clear();
		}

		/// <summary>
		/// Sorting can move placeholders, so the rows are redrawn afterwards.
		/// </summary>
		public virtual void resort()
		{
			//order the items in the games list in order suitable for player listing
			items.Sort(itemsComparator);
			UpdateVisibleRows();
		}

		/// <summary>
		/// Same rebuild as synch, but without subscribing or touching the back button.
		/// </summary>
		public void hardUpdate()
		{
			Clear();
			LinkedList<BasicGame> games = Env.GetGamesList().getItems();
			foreach (BasicGame g in games)
			{
				if (accept(g))
				{
					items.Add(g);
				}
			}
			FillWithEmptyGames();
			resort();
		}

		/// <summary>
		/// Handles three cases. A new accepted game is inserted at getIndexForNewGame. A tracked
		/// game is dropped when it has left the games list or fails accept. A tracked game with
		/// status 4 moves behind the last real game when a later game meets
		/// moveToEndUpdateCondition.
		/// </summary>
		public virtual void itemChanged(Item item)
		{
			BasicGame game = (BasicGame)item;
			int index = items.IndexOf(game);
			bool accept = this.accept(game);
			if (index < 0 && accept != false)
			{
				int gamePos = getIndexForNewGame(game);
				items.Insert(gamePos, game);
				FillWithEmptyGames();

				// Redraws only when the insertion lands at or above the last rendered row, or at
				// the very end.
				int toVisibleRow = gamePos / TILES_IN_ROW;
				if (toVisibleRow <= lastVisibleRow || gamePos == items.Count - 1)
				{
					UpdateVisibleRows();
				}
			}
			else
			{
				if (index >= 0)
				{
					if (Env.GetGamesList().get(game.getId()) == null || !accept)
					{
						items.RemoveAt(index);
						FillWithEmptyGames();
						int fromVisibleRow = index / TILES_IN_ROW;
						if (fromVisibleRow <= lastVisibleRow)
						{
							UpdateVisibleRows();
						}
						return;
					}
				}
				if (accept)
				{
					// Scans forward from the game's own position and stops at the first
					// placeholder.
					if (game.getStatusId() == 4)
					{
						int newPos = -1;
						for (int i = index; i < items.Count - 1; i++)
						{
							BasicGame candidate = items[i];
							if (candidate.getId() == -1)
							{
								break;
							}
							else if (moveToEndUpdateCondition(game, candidate))
							{
								newPos = i;
								break;
							}
						}
						if (newPos > 0)
						{
							items.RemoveAt(index);
							// Walks back over trailing placeholders and inserts after the last
							// real game. Example: [A, B, C, E, E] where A has status 4 and B
							// doesn't gives newPos 1. Removing A and walking back to C puts A at
							// 2: [B, C, A, E, E].
							int lastGamePos = Math.Max(items.Count - 1, 0);
							if (lastGamePos > 0)
							{
								while (lastGamePos > 0 && items[lastGamePos].getId() == -1)
								{
									lastGamePos--;
								}
							}
							lastGamePos++;
							items.Insert(lastGamePos, game);
							int fromVisibleRow = index / TILES_IN_ROW;
							int toVisibleRow = lastGamePos / TILES_IN_ROW;
							if (fromVisibleRow <= lastVisibleRow || toVisibleRow <= lastVisibleRow)
							{
								UpdateVisibleRows();
							}
						}
					}
				}
			}
		}

		/**
      * Determine if a game that has just become full
      * needs to be moved to the end of the list; the condition may be overriden
      * in subclasses
      * @param game1  the game that has just become full
      * @param game2  the game in the list being considered
      * @return   whether game1 needs to be moved to the end of the list
      */
		protected virtual bool moveToEndUpdateCondition(BasicGame game1, BasicGame game2)
		{
			// By default the game moves unless the other game also has status 4.
			return game2.getStatusId() != 4;
		}

		/**
      * Get the index at which to add a new game; default is to always add it at the beginning of the list, index 0
      * @param newGame  the game to add
      * @return         the index at which to add it
      */
		protected virtual int getIndexForNewGame(BasicGame newGame)
		{
			return 0;
		}

		/// <summary>
		/// Width of one row without its trailing gap: 3 * (205 + 16) - 16 = 647.
		/// </summary>
		protected int GetTilesAreaWidth()
		{
			return TILES_IN_ROW * (TILE_SIZE.width + TILES_H_GAP) - TILES_H_GAP;
		}

		/// <summary>
		/// Filter for which games the grid lists; by default, games visible to all.
		/// </summary>
		protected virtual bool accept(BasicGame g)
		{
			return g.isVisibleToAll();
		}

		private void Clear()
		{
			items.Clear();
		}

		/// <summary>
		/// Tiles are bound to a game through SetGame; Reset unbinds one before it is pooled.
		/// </summary>
		public abstract class AbstractGameTile : RectTransformPanel
		{
			public abstract void SetGame(BasicGame game, RoomScreen enclosing);


			public abstract void Destroy();

			public virtual void Reset()
			{
				SetGame(null, null);
			}
		}

		/// <summary>
		/// Placeholders sort after real games and tie with each other; real games use
		/// BasicGame.compare.
		/// </summary>
		private class BasicComparator : IComparer<BasicGame>
		{

			public int Compare(BasicGame g1, BasicGame g2)
			{
				if (g1.getId() == EMPTY_GAME_ID && g2.getId() == EMPTY_GAME_ID)
				{
					return 0;
				}
				else if (g1.getId() == EMPTY_GAME_ID)
				{
					return 1;
				}
				else if (g2.getId() == EMPTY_GAME_ID)
				{
					return -1;
				}
				else
				{
					return g1.compare(g2);
				}
			}
		}
	}

	/// <summary>
	/// Adds no members to RoomScreen.
	/// </summary>
	public class RoomScreenEnergy : RoomScreen
	{
	}

	public class RoomScreenMoney : RoomScreen
	{


		public static RoomScreenMoney Create()
		{
			return Create<RoomScreenMoney>();
		}

		protected override void init()
		{
			base.init();
			// The play button is hidden in this variant; guests still reach playNow through
			// OnCreateGame.
			if (play != null) play.SetVisible(false);
		}
	}

}
