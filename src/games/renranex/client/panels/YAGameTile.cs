/*
 * Renders one lobby game tile and switches it between two looks as the game changes. Create loads
 * the prefab, sizes it, wires the watch button and binds the game. Each later itemChanged call
 * picks one of two layouts. When the game is real-time and the client's listener counts it as my
 * long game, it shows the continue layout with a round countdown, a place label and a finished
 * banner. Otherwise it restores the price, the join button and the level text. Continue and watch
 * clicks both send the same command carrying the game id.
 */
using com.selmeren.client;
using com.selmeren.client.content.screens.main.lobby.room;
using com.selmeren.client.data;
using com.selmeren.client.data.game;
using com.selmeren.client.data.list;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.panels
{
    public class YAGameTile : BasicGameTile
    {
        private const short CMD_CONTINUE_GAME = 346;

        // price icon placeholder
        [SerializeField] private Image iconPrice;
        // timer background
        [SerializeField] private Image timerBackground;
        // Continue buttons which is visible when the game is over
        [SerializeField] private Button watch;
        // olevel text, we have to hide it when we continue our running game
        [SerializeField] private Transform olevel;
        // finished banner
        [SerializeField] private Image finished;
        // timer in the background
        [SerializeField] private TileTimer timer;

        public static BasicGameTile Create(BasicGame game, Vector2 size)
        {
            YAGameTile t = Env.GetPrefab2<YAGameTile>("lobby/YAGameTile");
            t.RectTransform.sizeDelta = size;

            t.watch.SetText(Env.GetString("LB_WATCH"));
            t.watch.onClick.AddListener(t.onContinueClick);

            t.join.SetText(Env.GetString(DefaultKeySet.LB_JOIN));
            // The CanvasGroup with blocksRaycasts off makes UI raycasts ignore the join button and
            // its children, so pointer input there is not caught by the button itself.
            t.join.gameObject.AddComponent<CanvasGroup>().blocksRaycasts = false;

            t.SetGame(game, null);
            return t;
        }

        public override void itemChanged(Item item)
        {
            base.itemChanged(item);

            // With no game bound, the tile keeps whatever look it already has.
            if (game == null)
                return;

            if (((YAGame)game).getTurnMode() == YAGame.TURN_MODE_REAL_TIME && Env.GetClient().listener.isMyLongGame(game.getId()))
            {
                iconPrice.SetVisible(false);
                price.SetVisible(false);
                timerBackground.SetVisible(true);
                timer.gameObject.SetVisible(true);
                snoop.SetVisible(false);
                watch.SetVisible(((YAGame)game).isFinished());
                join.SetVisible(!((YAGame)game).isFinished());

                // The join button's click target is swapped rather than just added: the join
                // handler is removed first, so a tile that moves between layouts does not fire
                // both actions.
                if (join.IsVisible())
                {
                    join.SetText(Env.GetString(DefaultKeySet.LB_CONTINUE));
                    join.onClick.RemoveListener(onJoinClick);
                    join.onClick.AddListener(onContinueClick);
                }

                if (((YAGame)game).getRoundStartTime() > 0)
                {
                    // Round length in milliseconds: typeId 0 reads ROUND_TIME and any other typeId
                    // reads ROUND_TIME_TRIPLE, each defaulting to 120 seconds, so 120 becomes
                    // 120000.
                    long additional = game.getTypeId() != 0 ? Env.GetInt("ROUND_TIME_TRIPLE", 120) * 1000 : Env.GetInt("ROUND_TIME", 120) * 1000;

                    timer.setTotalTime(additional);
                    // Remaining time is total minus elapsed: a round that started 30000 ms ago
                    // with a 120000 ms total starts the timer at 90000. The value is not clamped
                    // here.
                    long roundTimeElapsed = JavaSystem.currentTimeMillis() - ((YAGame)game).getRoundStartTime();
                    timer.startTimer(additional, additional - roundTimeElapsed);
                }

                creator.color = game.getGameTilePaint().fgCenter2;
                int place = ((YAGame)game).getMyPlace();
                // A place of zero or less is shown as 1, so getMyPlace returning 0 yields the
                // LB_PLACE text followed by ": 1".
                creator.text = Env.GetString("LB_PLACE") + ": " + (place > 0 ? place : 1);

                finished.SetVisible(((YAGame)game).isFinished());
                olevel.SetVisible(false);
            }
            else
            {
                iconPrice.SetVisible(true);
                price.SetVisible(true);

                creator.color = game.getGameTilePaint().fgCenter;
                timerBackground.SetVisible(false);
                timer.gameObject.SetVisible(false);
                join.SetText(Env.GetString(DefaultKeySet.LB_JOIN));
                join.onClick.RemoveListener(onContinueClick);
                join.onClick.AddListener(onJoinClick);

                watch.SetVisible(false);
                finished.SetVisible(false);
                olevel.SetVisible(true);
            }
        }

        public void onContinueClick()
        {
            Env.GetClient().addMsg(new com.selmeren.nio.Msg.Int(CMD_CONTINUE_GAME, game.getId()));
        }
    }
}
