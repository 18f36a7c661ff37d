/*
 * Filters and orders the room screen's game list, keeping the player's own long games toward the
 * front. accept decides which games show, using three flags that the dropdown filter sets before
 * calling hardUpdate. getIndexForNewGame, itemChanged and moveToEndUpdateCondition decide
 * positions, counting the player's own games through getIndexAfterMyGames. GetRenderer supplies
 * tiles, reusing pooled ones by tile type.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.content.screens.main.lobby.room;
using com.selmeren.client.data;
using com.selmeren.client.data.game;
using com.selmeren.client.data.list;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using games.renranex.client.parts;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.panels
{
    class YARoomScreen : RoomScreenMoney
    {
        // opens cups MegaShop
        [SerializeField] private Button shopCupsBtn;
        // opens dice MegaShop
        [SerializeField] private Button shopDiceBtn;
        // custom filter
        [SerializeField] private YADropdownFilter filter;
        // create game title
        [SerializeField] private Graphic createGameLabel;

        protected bool showMyRunningGamesOnly = false;
        protected bool showRealTime = true;
        protected bool showNotRealTime = true;

        public static YARoomScreen Create()
        {
            YARoomScreen screen = Create<YARoomScreen>();
            return screen;
        }

        protected override void init()
        {
            base.init();

            // The filter is set up only when real-time mode is enabled and the prefab has one.
            // Otherwise the flag defaults stay: turn-based games pass, and real-time games need a
            // player or must be mine.
            if (Env.GetBoolean("ENABLE_REAL_TIME_MODE", false) && filter != null)
            {
                filter.SetVisible(true);
                filter.init();
                filter.AddListener(onChangeRealTimeCheckbox);
            }

            if (shopCupsBtn != null)
            {
                // Shop buttons are hidden here whatever the config says; only their interactable
                // state follows the flags.
                shopCupsBtn.SetVisible(false);
                shopCupsBtn.interactable = Env.GetBoolean("ENABLE_CUP_SHOP", false);
                shopCupsBtn.SetText(Env.GetString("LB_CUSTOMIZABLES"));
                shopCupsBtn.onClick.AddListener(ShopCups);
            }

            if (shopDiceBtn != null)
            {
                shopDiceBtn.SetVisible(false);
                shopDiceBtn.interactable = Env.GetBoolean("ENABLE_DICE_SHOP", false);
                shopDiceBtn.SetText(Env.GetString("LB_CUSTOMIZABLES_DICE"));
                shopDiceBtn.onClick.AddListener(ShopDice);
            }

            createGameLabel.SetText(Env.GetString(DefaultKeySet.LB_CREATE_GAME));
        }

        private void onChangeRealTimeCheckbox(int value)
        {
            // Reads SelectedIndex rather than the passed value. TURNBASED shows only turn-based
            // games, ALL shows both kinds, RUNNING shows only real-time games that are mine, and
            // any other index shows real-time games only.
            showRealTime = filter.SelectedIndex != YADropdownFilter.TURNBASED;
            showNotRealTime = filter.SelectedIndex == YADropdownFilter.ALL ||
                   filter.SelectedIndex == YADropdownFilter.TURNBASED;
            showMyRunningGamesOnly = filter.SelectedIndex == YADropdownFilter.RUNNING;

            hardUpdate();
        }

        protected override AbstractGameTile GetRenderer(BasicGame game)
        {
            Type rendererType;
            
            // An id of -1 marks the placeholder entry, which is drawn with an EmptyBox.
            if (game.getId() == -1)
            {
                rendererType = typeof(EmptyBox);
            }
            else
            {
                rendererType = typeof(YAGameTile);
            }

            // Tiles are pooled per renderer type. A pooled tile is returned as it is, and a new
            // one is made only when the pool is missing or empty.
            Stack<AbstractGameTile> pool = tilesCache.Get(rendererType);

            if (pool != null && pool.Count > 0)
            {
                return pool.Pop();
            }

            if (game.getId() == -1)
            {
                return EmptyBox.Create(this, TILE_SIZE_EDITOR);
            }

            return YAGameTile.Create(game, TILE_SIZE_EDITOR);
        }

        protected override bool accept(BasicGame g)
        {
            YAGame temp = (YAGame)g;

            if (!temp.isVisibleToAll())
            {
                return false;
            }

            // Real-time games: with RUNNING selected, only my long games pass; otherwise they need
            // showRealTime and either at least one player or to be mine, so an empty foreign
            // real-time game is hidden even under ALL. Turn-based games pass only when
            // showNotRealTime is set.
            return temp.getTurnMode() == YAGame.TURN_MODE_REAL_TIME ?
                showMyRunningGamesOnly ? Env.GetClient().listener.isMyLongGame(temp.getId()) : showRealTime && (temp.getPlayersCount() > 0 || Env.GetClient().listener.isMyLongGame(temp.getId())) :
                showNotRealTime;
        }

        public override void itemChanged(Item item)
        {
            base.itemChanged(item);

            YAGame game = (YAGame)item;
            int index = items.IndexOf(game);

            // Removal is required because we put the running my game right after other my games
            if (index >= 0 && accept(game) && game.getStatusId() == YAGame.STATUS_RUNNING &&
                game.getTurnMode() == YAGame.TURN_MODE_REAL_TIME &&
                Env.GetClient().listener.isMyLongGame(item.getId()))
            {
                // The count of my long games listed before this one is never more than its own
                // index, so the target stays valid after RemoveAt. Example: [A mine, B, G mine]
                // moves G from index 2 to 1, giving [A, G, B].
                int myGamesIndex = getIndexAfterMyGames(game);

                if (index != myGamesIndex)
                {
                    items.RemoveAt(index);
                    items.Insert(myGamesIndex, game);
                }
            }
        }

        protected override int getIndexForNewGame(BasicGame newGame)
        {
            YAGame game = (YAGame)newGame;
            // RUNNING GAMES
            if (game.getStatusId() == YAGame.STATUS_RUNNING)
            {
                // Real time running game are placed at the bottom
                if (game.getTurnMode() == YAGame.TURN_MODE_REAL_TIME && !Env.GetClient().listener.isMyLongGame(newGame.getId()))
                {
                    // Inserted one before the end: with 5 items the game goes to index 4, ahead of
                    // the current last entry.
                    return items.Count - 1;
                }
                else if (game.getTurnMode() == YAGame.TURN_MODE_REAL_TIME && Env.GetClient().listener.isMyLongGame(newGame.getId()))
                {
                    return getIndexAfterMyGames(game);
                }

                // Running turn-based games keep the base placement.
                return base.getIndexForNewGame(newGame);
            }

            // NEW GAMES
            return getIndexAfterMyGames();
        }

        /// <summary>
        /// Counts my long games in list order and stops at game when one is given, so the result is
        /// the slot right after my games that precede it. With null it counts all of them, and an
        /// empty list gives 0. My games need not be contiguous.
        /// </summary>
        private int getIndexAfterMyGames(BasicGame game = null)
        {
            int index = 0;

            for (int i = 0; i < items.Count; i++)
            {
                BasicGame game2 = items.Get(i);

                if (Env.GetClient().listener.isMyLongGame(game2.getId()))
                {
                    if (game != null && game2.getId() == game.getId())
                    {
                        break;
                    }

                    index++;
                }
            }

            return index;
        }

        protected override bool moveToEndUpdateCondition(BasicGame game1, BasicGame game2)
        {
            // My long game as game1 always gives false, and a foreign game1 against my game2 gives
            // true; the base rule decides only when game1 is foreign and game2 is not mine.
            if (Env.GetClient().listener.isMyLongGame(game1.getId()))
            {
                return false;
            }
            else if (!Env.GetClient().listener.isMyLongGame(game1.getId()) && Env.GetClient().listener.isMyLongGame(game2.getId()))
            {
                return true;
            }

            return base.moveToEndUpdateCondition(game1, game2);
        }

        public void ShopCups()
        {
            Env.GetClient().contentPane.showGameItemShop(com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.renranexCup);
        }

        public void ShopDice()
        {
            Env.GetClient().contentPane.showGameItemShop(com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.royaldiceDice);
        }
    }
}
