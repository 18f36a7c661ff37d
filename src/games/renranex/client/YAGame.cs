/*
 * Client-side model of one table of this game, used by the lobby for its tile, its sort order and
 * queue joining. Server data arrives through setDataImpl and the setters, which raise fireOnChange
 * so views refresh; most raise it only when the value actually changes. Mode and turn mode
 * together choose the icon, the tile colours, the stat text, the queue mode id and the tracker
 * label. A per-player score map is filled from "name:score" strings and answers opponent lookups.
 * The round clock is kept as a start time that is shifted so the time left comes out right.
 */
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.data.game;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using com.selmeren.util.support;
using games.renranex.client.panels;
using games.renranex.common.cmd;
using Sprite = UnityEngine.Sprite;

namespace games.renranex.client
{
    public sealed class YAGame : BasicGame
    {
        /// <summary>
        /// Status id that isJoinAllowed treats as closed to joining.
        /// </summary>
        private const int STATUS_HIDDEN = 4;
        public const int TURN_MODE_REAL_TIME = 1;
        private const int MODE_NORMAL = 0;
        /// <summary>
        /// Queue mode ids that joinToQueueGame sends in place of mode 0 and of any other mode when
        /// the table plays in real time.
        /// </summary>
        private const int MODE_NORMAL_REALTIME = 3;
        private const int MODE_TRIPLE_REALTIME = 4;
        /// <summary>
        /// Seat count sent with a queue request for a team game, instead of getMaxPlayers.
        /// </summary>
        private const int TEAM_SIZE = 4;

        /// <summary>
        /// Status id of a game whose round is under way, the same value that blocks joining; the
        /// turn mode of a game played in real time.
        /// </summary>
        public const int STATUS_RUNNING = STATUS_HIDDEN;
        public const int REALTIME_MODE = TURN_MODE_REAL_TIME;

        private int mode;
        private int joinPrice;
        private int turnMode;
        private int myPlace;
        private int myScore;
        private long roundStartTime;
        private int currentTime;
        private bool finished;

        /// <summary>Dictionary of players and scores.</summary>
        private Dictionary<string, int> playersAndScore = new Dictionary<string, int>();

        public YAGame(int id) : base(id)
        {
        }

        /// <summary>
        ///   Gets and sets the mode
        /// </summary>
        public void setMode(int mode)
        {
            this.mode = mode;
            // Mode 0 gets the normal label and any other value gets the triple label; type is what
            // getType and getStatFirst show. Unlike the other setters, this one fires a change
            // even when the mode is unchanged.
            type = Env.GetString(mode == 0 ? "LB_NORMAL_MODE" : "LB_TRIPLE_MODE");
            fireOnChange();
        }

        public int getMode()
        {
            return mode;
        }

        public override int getJoinPrice()
        {
            return joinPrice;
        }

        public override int getTypeId()
        {
            // The type id is the raw mode, so 0 means normal; joinToQueueGame and the round timer
            // both branch on it.
            return mode;
        }

        public void setJoinPrice(int joinPrice)
        {
            if (this.joinPrice != joinPrice)
            {
                this.joinPrice = joinPrice;
                fireOnChange();
            }
        }

        /// <summary>
        /// Gets and sets the turn mode
        /// </summary>
        public int getTurnMode()
        {
            return turnMode;
        }

        public void setTurnMode(int turnMode)
        {
            if (this.turnMode != turnMode)
            {
                this.turnMode = turnMode;
                fireOnChange();
            }
        }

        public override bool isJoinAllowed(int playerCount)
        {
            // A table in this status refuses joins whatever the base check says about free seats.
            return getStatusId() != STATUS_HIDDEN && base.isJoinAllowed(playerCount);
        }

        public override Sprite getGameIcon()
        {
            // The sprite name depends on turn mode and mode, with "_queue" appended in queue mode.
            // A mode other than 0 or 1 falls through to the base icon.
            if (turnMode == TURN_MODE_REAL_TIME)
            {
                switch (mode)
                {
                    case 0:
                        return SpriteManager.GetSprite("icon_game_tile_ya_normal_realtime" +
                                                       (!isQueueMode() ? "" : "_queue"));
                    case 1:
                        return SpriteManager.GetSprite("icon_game_tile_ya_triple_realtime" +
                                                       (!isQueueMode() ? "" : "_queue"));
                }
            }
            else
            {
                switch (mode)
                {
                    case 0:
                        return
                            SpriteManager.GetSprite("icon_game_tile_ya_normal" + (!isQueueMode() ? "" : "_queue"));
                    case 1:
                        return
                            SpriteManager.GetSprite("icon_game_tile_ya_tripple" + (!isQueueMode() ? "" : "_queue"));
                }
            }
            return base.getGameIcon();
        }

        protected internal static GameTilePaint gameTilePaintRealStarted;
        protected internal static GameTilePaint gameTilePaintRealOpen;
        protected internal override GameTilePaint getGameTilePaintStarted()
        {
            // A real-time table that the local player is in uses the running background, whether
            // the base class would show it as started or as open.
            if (turnMode == TURN_MODE_REAL_TIME && Env.GetClient().listener.isMyLongGame(id))
            {
                if (myRunningTile == null)
                    myRunningTile = new GameTilePaint("game_tile_background_running_realtime_normal",
                        Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_TOP_FOREGROUND),
                        Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_CENTER_FOREGROUND),
                        Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_CENTER_FOREGROUND_2),
                        Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_AVATAR_BORDER));
                return myRunningTile;
            }
            return base.getGameTilePaintStarted();
        }

        /// <summary>
        /// Lazily built and static, so every instance shares one paint; both
        /// getGameTilePaintStarted and getGameTilePaintOpen return it.
        /// </summary>
        protected internal static GameTilePaint myRunningTile = null;

        protected internal override GameTilePaint getGameTilePaintOpen()
        {
            if (turnMode == TURN_MODE_REAL_TIME)
            {
                if (Env.GetClient().listener.isMyLongGame(id))
                {
                    if (myRunningTile == null)
                        myRunningTile = new GameTilePaint("game_tile_background_running_realtime_normal",
                            Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_TOP_FOREGROUND),
                            Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_CENTER_FOREGROUND),
                            Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_CENTER_FOREGROUND_2),
                            Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_AVATAR_BORDER));
                    return myRunningTile;
                }
                // A real-time table the player is not in gets its own cached open paint; tables
                // that are not real time use the base paint.
                if (gameTilePaintRealOpen == null)
                    gameTilePaintRealOpen = new GameTilePaint("game_tile_background_open_realtime_normal",
                        Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_TOP_FOREGROUND),
                        Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_CENTER_FOREGROUND),
                        Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_CENTER_FOREGROUND_2),
                        Env.GetColor(DefaultKeySet.CL_GAME_TILE_STARTED_AVATAR_BORDER));
                return gameTilePaintRealOpen;
            }


            return base.getGameTilePaintOpen();
        }

        public override string getStatFirst()
        {
            if (turnMode == TURN_MODE_REAL_TIME)
            {
                if (getTurnMode() == TURN_MODE_REAL_TIME &&
                    Env.GetClient().listener.isMyLongGame(getId()))
                {
                    // For the player's own real-time table, the first stat line shows the live
                    // score kept by setMyScore instead of the type.
                    return Env.GetString("LB_SCORE") + " " + myScore;
                }
                return getType() + "/" +
                       Env.GetString("LB_REAL_TIME_MODE");
            }
            return getType();
        }

        public override string getStatSecond()
        {
            // The second and third stat lines both show the pot as formatted money.
            return Env.GetString(DefaultKeySet.LB_POT) + " " + UIUtils.moneyToString(getPot(), false);
        }

        public override string getStatThird()
        {
            return Env.GetString(DefaultKeySet.LB_POT) + " " + UIUtils.moneyToString(getPot(), false);
        }

        public override bool isAutoJoinAllowed(int desiredJoinPrice)
        {
            // The PARTYMODE setting, false when absent, allows auto-join regardless of the desired
            // join price.
            return Env.GetBoolean("PARTYMODE", false) || base.isAutoJoinAllowed(desiredJoinPrice);
        }

        public override void joinToQueueGame()
        {
            int modeId = getTypeId();
            // For real time, mode 0 becomes MODE_NORMAL_REALTIME (3) and any other mode becomes
            // MODE_TRIPLE_REALTIME (4). Otherwise the plain mode is sent, so normal is 0.
            if (TURN_MODE_REAL_TIME == turnMode)
            {
                modeId = modeId == 0 ? MODE_NORMAL_REALTIME : MODE_TRIPLE_REALTIME;
            }
            // Requires the client's waiting screen to be a YAWFPScreen, because the cast throws
            // otherwise. It is told the mode before the request is queued, so the screen matches
            // what was asked for.
            YAWFPScreen wfpsRef = (YAWFPScreen)Env.GetClient().wfps;
            wfpsRef.SetGameMode(modeId);
            Env.GetClient().addMsg(new CEnqueue(modeId, getJoinPrice(),
                !isTeamGame() ? getMaxPlayers() : TEAM_SIZE));
        }

        protected override void setDataImpl(SAddGame m)
        {
            // Base data is applied first. The message must be an SYAAddGame, and each setter below
            // may fire its own change.
            base.setDataImpl(m);
            setMode(((SYAAddGame)m).mode);
            setJoinPrice(((SYAAddGame)m).joinPrice);
            setTurnMode(((SYAAddGame)m).turnMode);
        }

        public int getMyPlace()
        {
            return myPlace;
        }

        public void setMyPlace(int myPlace)
        {
            if (this.myPlace != myPlace)
            {
                this.myPlace = myPlace;
                fireOnChange();
            }
        }

        public int getMyScore()
        {
            return myScore;
        }

        public void setMyScore(int myScore)
        {
            if (this.myScore != myScore)
            {
                this.myScore = myScore;
                fireOnChange();
            }
        }

        public long getRoundStartTime()
        {
            return roundStartTime;
        }

        public void setRoundStartTime(long roundStartTime)
        {
            if (this.roundStartTime != roundStartTime)
            {
                this.roundStartTime = roundStartTime;
                fireOnChange();
            }
        }

        /** Yams magic here - we have to "shift" the round start time for TIME LEFT to be correct */

        public void setCurrentTime(int currentTime)
        {
            // Stores no time of its own: currentTime is taken as seconds still left and folded
            // into roundStartTime. With ROUND_TIME 120 and currentTime 30, the start becomes now −
            // 120000 + 30000 = now − 90000 ms, and getRoundTimeLeft then yields 30000.
            long roundTime = getTypeId() == MODE_NORMAL ? Env.GetInt("ROUND_TIME", 120) * 1000 : Env.GetInt("ROUND_TIME_TRIPLE", 120) * 1000;
            roundStartTime = JavaSystem.currentTimeMillis() - roundTime + currentTime * 1000;
            fireOnChange();
        }

        /** Gets the round time left value */

        public long getRoundTimeLeft()
        {
            // Milliseconds left, which goes negative once the round overruns. The round length is
            // read again here, so it must match the one used in setCurrentTime.
            long roundTimeUsed = JavaSystem.currentTimeMillis() - getRoundStartTime();
            int roundTime = getTypeId() == MODE_NORMAL ? Env.GetInt("ROUND_TIME", 120) * 1000 : Env.GetInt("ROUND_TIME_TRIPLE", 120) * 1000;
            return roundTime - roundTimeUsed;
        }

        public bool isFinished()
        {
            return finished;
        }

        public void setFinished(bool finished)
        {
            if (this.finished != finished)
            {
                this.finished = finished;
                fireOnChange();
            }
        }

        public override int compare(BasicGame game)
        {
            /**
             * Special sortings for open YA tables - all running tables should be at the top
             */
            YAGame yagame = game as YAGame;
            // Real-time tables the player is in sort before all others. Within a group, tables
            // sort by status id, then join price, then free seats.
            bool thisOpen = getTurnMode() == TURN_MODE_REAL_TIME &&
                            Env.GetClient().listener.isMyLongGame(id);
            bool gameOpen = yagame.getTurnMode() == TURN_MODE_REAL_TIME &&
                            Env.GetClient().listener.isMyLongGame(yagame.id);
            if (thisOpen == gameOpen)
            {
                int dif = getStatusId() - game.getStatusId();
                if (dif == 0)
                {
                    dif = getJoinPrice() - game.getJoinPrice();
                    if (dif == 0)
                    {
                        int playersLeft1 = getMaxPlayers() - getPlayersCount();
                        int playersLeft2 = game.getMaxPlayers() - game.getPlayersCount();
                        if (playersLeft1 == playersLeft2)
                        {
                            return getCreator().CompareTo(game.getCreator());
                        }

                        // Full tables sort after ones with free seats. Otherwise fewer free seats
                        // come first: 2 free against 3 gives −1, so this table goes first. When
                        // the free seats are equal, the creator name breaks the tie.
                        if (playersLeft1 == 0)
                        {
                            return 1;
                        }

                        if (playersLeft2 == 0)
                        {
                            return -1;
                        }

                        return playersLeft1 - playersLeft2;
                    }
                    return dif;
                }
                return dif;
            }
            else
            {
                if (thisOpen)
                {
                    return -1;
                }
                return 1;
            }
        }

        public void SetPlayersData(string data)
        {
            // Null or empty input changes nothing and fires no change.
            if (string.IsNullOrEmpty(data))
            {
                return;
            }

            // The expected format is "p1:12|p2:7": entries are separated by '|' and a name from
            // its score by ':'. Entries that do not split into exactly two parts are skipped. A
            // non-numeric score makes int.Parse throw.
            string[] playerInfoSplit = data.Split('|');
            if (playerInfoSplit.Length > 0)
            {
                foreach (string player in playerInfoSplit)
                {
                    string[] dataBySplit = player.Split(':');
                    if (dataBySplit.Length == 2)
                    {
                        string playerName = dataBySplit[0];
                        int playerScore = int.Parse(dataBySplit[1]);
                        // A known name has its score overwritten, and a new name is added.
                        if (playersAndScore.ContainsKey(playerName))
                        {
                            playersAndScore[playerName] = playerScore;
                        }
                        else
                        {
                            playersAndScore.Add(dataBySplit[0], int.Parse(dataBySplit[1]));
                        }
                    }
                }
            }
            
            // Fires even when no entry was valid.
            fireOnChange();
        }

        public override void setPlayer(string sid)
        {
            base.setPlayer(sid);
            // sid must hold at least two ':'-separated integers, with the seat index first, or
            // parsing throws. The base call runs first so the seat is filled before it is read.
            string[] data = sid.Split(':');
            int index = int.Parse(data[0]);
            int sex = int.Parse(data[1]);

            if (index >= 0 && index < players.Length)
            {
                BasicPlayer player = getPlayer(index);
                if (player != null)
                {
                    // Registers the seated player with score 0, which also resets the score of a
                    // name already in the map.
                    SetPlayersData(player.Name + ":" + 0);
                }
            }
        }

        public string GetFirstOpponentName()
        {
            // Returns the first name that is not the local player's, or null if there is none.
            // Dictionary order is not a guaranteed order, so with several opponents the pick is
            // arbitrary.
            foreach (string name in playersAndScore.Keys)
            {
                if (name != Env.GetMe().Name)
                {
                    return name;
                }
            }

            return null;
        }

        public int GetOpponentScore(string name)
        {
            if (playersAndScore.ContainsKey(name))
            {
                return playersAndScore[name];
            }
            else
            {
                // −1 marks a name that has no score entry.
                return -1;
            }
        }

        public override string getTypeForTracker()
        {
            // In party mode, the PARTY label replaces every other tracker type.
            if (Env.GetBoolean("PARTYMODE", false))
            {
                return "PARTY";
            }

            // Mode 0 maps to the NORMAL string and any other mode to TRIPPLE, with " REALTIME"
            // appended for real-time tables.
            string gameTypeForTracker = Env.GetString(mode == MODE_NORMAL ? "NORMAL" : "TRIPPLE");
            if (turnMode == TURN_MODE_REAL_TIME)
            {
                gameTypeForTracker = gameTypeForTracker + " " + "REALTIME";
            }

            return gameTypeForTracker;

        }

        public bool IsHybrid()
        {
            return false;
        }
    }
}
