/*
 * Shows one lobby game as a clickable tile that stays in sync with its BasicGame. Create builds
 * the tile from a prefab and calls SetGame. SetGame subscribes the tile to both the game and
 * Env.GetMe(), then runs itemChanged at once to fill the labels, colours, icons and the join or
 * snoop control. Later change notifications run the same refresh. The creator avatar is loaded
 * immediately when the avatar manager allows it, and otherwise after avatarTimer fires. A click
 * either queues a join command with tracking or sends a snoop request, and containsFilters matches
 * the tile against search terms.
 */
namespace com.selmeren.client.content.screens.main.lobby.room
{
    using System;
    using com.selmeren.util;
    using com.selmeren.client.data;
    using com.selmeren.client.gui.ugui;
    using com.selmeren.client.nio.cmd;
    using com.selmeren.client.data.game;
    using com.selmeren.client.data.list;
    using com.selmeren.client.data.tracking;
    using com.selmeren.client.gui;
    using static com.selmeren.nio.Msg;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.EventSystems;
    using com.selmeren.client.data.tracking.aws;

    public class BasicGameTile : RoomScreen.AbstractGameTile, IPointerClickHandler, ItemListener
    {

        public BasicGame game;

        [SerializeField]
        AvatarImageSquare avatar;

        [SerializeField]
        UTimer avatarTimer;

        [SerializeField]
        protected TMPro.TextMeshProUGUI price;

        [SerializeField]
        TMPro.TextMeshProUGUI playersCountLabel;

        [SerializeField]
        TMPro.TextMeshProUGUI maxPlayersLabel;

        [SerializeField]
        protected TMPro.TextMeshProUGUI creator;

        [SerializeField]
        Text level;

        [SerializeField]
        TMPro.TextMeshProUGUI statFirst;

        [SerializeField]
        TMPro.TextMeshProUGUI statSecond;

        [SerializeField]
        protected Button join;

        [SerializeField]
        protected GameObject snoop;

        [SerializeField]
        MultiImage gameIcon;

        [SerializeField]
        private MultiImage background;

        public static BasicGameTile Create(BasicGame game, Vector2 size)
        {
            BasicGameTile box = Env.GetPrefab2<BasicGameTile>("lobby/GameTile");
            box.RectTransform.sizeDelta = size;
            box.join.SetText(Env.GetString(DefaultKeySet.LB_JOIN));
            // With blocksRaycasts off, the join button never receives pointer raycasts, so a press
            // on it reaches the tile's OnPointerClick instead, and the button acts only as a
            // visible label; SetGame gets a null screen because this tile never uses it.
            box.join.gameObject.AddComponent<CanvasGroup>().blocksRaycasts = false;

            box.SetGame(game, null);

            return box;
        }

        /// <summary>
        /// Hooks the timer to LoadAvatar with a delay of 1, which lets itemChanged defer avatar
        /// loading by restarting the timer; a prefab without a timer skips this.
        /// </summary>
        void Awake()
        {
            if (avatarTimer != null)
            {
                avatarTimer.ActionPerformedWeak += LoadAvatar;
                avatarTimer.SetDelay(1);
            }
        }

        /// <summary>
        /// Applies the current game's creator icon, or clears the avatar when there is no game,
        /// then stops the timer so each restart produces a single load.
        /// </summary>
        private void LoadAvatar()
        {
            if (this.game != null)
            {
                this.game.applyCreatorIcon(avatar);
            }
            else
            {
                avatar.ResetAvatar();
            }
            avatarTimer.StopTimer();
        }

        /// <summary>
        /// Passing the same game again does nothing, so listeners are never added twice; otherwise
        /// the old game and Env.GetMe() listeners are removed before switching, and passing null
        /// only detaches. The enclosing screen is ignored.
        /// </summary>
        public override void SetGame(BasicGame game, RoomScreen enclosing)
        {
            if (this.game != game)
            {
                if (this.game != null)
                {
                    this.game.removeListener(this);
                    Env.GetMe().removeListener(this);
                }

                this.game = game;
                if (game != null)
                {
                    game.addListener(this);
                    Env.GetMe().addListener(this);
                    // Fills the tile right away instead of waiting for the first change
                    // notification.
                    itemChanged(game);
                }
            }
        }

        public override void Reset()
        {
            base.Reset();
            avatar.ResetAvatar();
            avatarTimer.StopTimer();
        }

        /// <summary>
        /// Listeners are removed before the GameObject is destroyed so neither the game nor
        /// Env.GetMe() keeps notifying a destroyed tile.
        /// </summary>
        public override void Destroy()
        {
            if (game != null)
            {
                game.removeListener(this);
                Env.GetMe().removeListener(this);
            }
            GameObject.Destroy(gameObject);
        }


        /// <summary>
        /// Queues a CJoin with this game's id on the client, then records the press, the round and
        /// the lobby event, all using the game's join price; the game field must be set.
        /// </summary>
        void doJoin()
        {
            Env.GetClient().addMsg(new CJoin(920, this.game.getId(), -1));
            Tracker.joinGamePress(game.getJoinPrice());
            Tracker.createRound(game.getJoinPrice(), "LOBBY_JOIN", game.getTypeForTracker(), game.isTeamGame(), -1, false);

            TrackerAWS.LobbyEventGame(Evt.JOIN_GAME, game.getJoinPrice(), game.getTypeForTracker());
        }


        /// <summary>
        /// Runs for changes to the game and also to Env.GetMe(). Only a BasicGame item repaints the
        /// labels from getGameTilePaint(), while the button visibility at the end runs for any item
        /// and uses the game field.
        /// </summary>
        public virtual void itemChanged(com.selmeren.client.data.list.Item item)
        {
            if (game == null)
            {
                return;
            }

            if (item is BasicGame)
            {
                BasicGame game = item as BasicGame;

                background.SetSpriteName(game.getGameTilePaint().background);
                price.color = (Color)game.getGameTilePaint().fgTop;
                price.text = game.getPriceText();
                playersCountLabel.color = (Color)game.getGameTilePaint().fgCenter;
                playersCountLabel.text = game.getPlayersCount().ToString();
                maxPlayersLabel.color = (Color)game.getGameTilePaint().fgCenter;
                maxPlayersLabel.text = "/" + game.getMaxPlayers();

                creator.color = (Color)game.getGameTilePaint().fgCenter;
                creator.text = game.getCreator();

                // When the avatar manager is in its virgin state or already caches this creator,
                // the avatar loads now; otherwise the timer restarts and LoadAvatar runs after the
                // delay.
                if (Env.GetClient().AvatarManagerSquare.IsVirgin() || Env.GetClient().AvatarManagerSquare.IsCached((string)game.getCreator()))
                {
                    avatarTimer.StopTimer();
                    LoadAvatar();
                }
                else
                {
                    avatarTimer.Restart();
                }
                level.text = game.getCreatorLevel();

                statFirst.color = (Color)game.getGameTilePaint().fgCenter2;
                statSecond.color = (Color)game.getGameTilePaint().fgCenter2;

                statFirst.text = game.getStatFirst();

                // In money mode the second stat shows the formatted pot, with the third stat
                // appended for two specific client game ids; otherwise the game's own second stat
                // text is used.
                if (Env.GetBoolean(DefaultKeySet.MODE_MONEY, false))
                {
                    if (Env.GetClient().game_id == 38 || Env.GetClient().game_id == 34)
                    {
                        statSecond.text = UIUtils.moneyToString(game.getPot(), false) + game.getStatThird();
                    }
                    else
                    {
                        statSecond.text = UIUtils.moneyToString(game.getPot(), false);
                    }
                }
                else
                {
                    statSecond.text = game.getStatSecond();
                }

                // Without a game-specific sprite, the icon falls back to a sprite named after the
                // client's game id, for example game_7 for id 7.
                Sprite gi = game.getGameIcon();
                if (gi == null)
                {
                    gameIcon.SetSpriteName("game_" + Env.GetClient().game_id);
                }
                else
                {
                    gameIcon.sprite = gi;
                }
            }

            // Snooping takes precedence: when it is allowed only the snoop control shows,
            // otherwise join shows only if joining is allowed.
            if (game.isSnoopAllowed())
            {
                this.snoop.SetVisible(true);
                this.join.SetVisible(false);
            }
            else
            {
                this.join.SetVisible(game.isJoinAllowed());
                this.snoop.SetVisible(false);
            }
        }

        /// <summary>
        /// Returns true only when every term matches at least one of these: game.contains, the
        /// lowercased level or stat texts, the join text while the button is visible, or the
        /// players string such as 3/6. Terms themselves are not lowercased, so a term with capitals
        /// cannot match the lowercased texts. An empty array returns true.
        /// </summary>
        public bool containsFilters(string[] str)
        {
            bool isContain = true;
            string nameGame = this.game.getPlayersCount() + "/" + this.game.getMaxPlayers();
            int length = str.Length;

            for (int i = 0; i < length; i++)
            {
                string substr = str[i];
                bool contain = game.contains(substr);

                if (!contain && level.text.ToLower().IndexOf(substr) == -1 && statFirst.text.ToLower().IndexOf(substr) == -1 && statSecond.text.ToLower().IndexOf(substr) == -1)
                {

                    if (!join.IsVisible() || join.GetText().ToLower().IndexOf(substr) == -1)
                    {
                        if (nameGame.IndexOf(substr) == -1)
                        {
                            isContain = false;
                            break;
                        }
                    }
                }
            }

            return isContain;
        }

        public void onJoinClick()
        {
            doJoin();
        }

        /// <summary>
        /// Mirrors the control shown by itemChanged: join when joining is allowed and snooping is
        /// not; otherwise, if snooping is allowed, send a snoop request, tracking its start only
        /// when the client listener does not report this as the player's own long game.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (!game.isSnoopAllowed() && game.isJoinAllowed())
            {
                doJoin();
            }
            else if (game.isSnoopAllowed())
            {
                Env.GetClient().addMsg(new Int((short)346, this.game.getId()));
                if (!Env.GetClient().listener.isMyLongGame(this.game.getId()))
                    TrackerAWS.LobbyEventGame(Evt.SNOOP_GAME_START, game.getJoinPrice(), game.getTypeForTracker());
            }
        }
    }

}
