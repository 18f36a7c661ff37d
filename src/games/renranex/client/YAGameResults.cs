/*
 * Result screen for this game: it extends the generic round-result screen with this game's own
 * stat labels and per-player details. initStatNames adds game-specific stat ids to the base label
 * table. createGameResultsInfo reads each player's extra figures from the round result message and
 * pairs them with labels. In party mode, initImpl also starts the controls panel with the server's
 * delay before the next round. Places are shown counting from one.
 */
using System;
using com.selmeren.client;
using com.selmeren.client.content.screens.main.game.gameresult;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.nio.cmd;
using com.selmeren.util.support;
using games.renranex.common.cmd;

namespace games.renranex.client
{
    public class YAGameResults : GameResultScreen
    {
        public YAGameResults()
        {
        }

        protected override void initStatNames()
        {
            // The base labels are registered first, and this game's ids are added after them.
            base.initStatNames();
            statNames.Add(33501, "LB_STAT_RENRANEX_RENRANEX");
            statNames.Add(33502, "LB_STAT_RENRANEX_1_RENRANEX_NORMAL");
            statNames.Add(33503, "LB_STAT_RENRANEX_2_RENRANEX_NORMAL");
            statNames.Add(33504, "LB_STAT_RENRANEX_3_RENRANEX_NORMAL");
            statNames.Add(33505, "LB_STAT_RENRANEX_4_RENRANEX_NORMAL");
            statNames.Add(33506, "LB_STAT_RENRANEX_5_RENRANEX_NORMAL");
            statNames.Add(33507, "LB_STAT_RENRANEX_1_RENRANEX_TRIPPLE");
            statNames.Add(33508, "LB_STAT_RENRANEX_2_RENRANEX_TRIPPLE");
            statNames.Add(33509, "LB_STAT_RENRANEX_3_RENRANEX_TRIPPLE");
            statNames.Add(33510, "LB_STAT_RENRANEX_4_RENRANEX_TRIPPLE");
            statNames.Add(33511, "LB_STAT_RENRANEX_5_RENRANEX_TRIPPLE");
            statNames.Add(33517, "LB_STAT_RENRANEX_6_RENRANEX_TRIPPLE");
            statNames.Add(33512, "LB_STAT_RENRANEX_UPPER_BONUS_CLAIMED_COUNT");
            statNames.Add(33513, "LB_STAT_RENRANEX_STRIKES_COUNT");
            statNames.Add(33514, "LB_STAT_RENRANEX_SCORES_300_NORMAL");
            statNames.Add(33515, "LB_STAT_RENRANEX_SCORES_800_TRIPPLE");
            statNames.Add(33516, "LB_STAT_RENRANEX_HIGHEST_CHANCE_COUNT");
            statNames.Add(33521, "LB_STAT_RENRANEX_MAX_SCORE_RENRANEX");
            statNames.Add(33522, "LB_STAT_RENRANEX_MAX_SCORE_TRIPLE");
            statNames.Add(33523, "LB_STAT_RENRANEX_MAX_SCORE_BOTTOM");
            statNames.Add(33524, "LB_STAT_RENRANEX_MAX_SCORE_TOP");
            statNames.Add(33525, "LB_STAT_RENRANEX_BOTTOM_COMPLETE_RENRANEX");
            statNames.Add(33526, "LB_STAT_RENRANEX_BOTTOM_COMPLETE_TRIPLE");
            statNames.Add(33527, "LB_STAT_RENRANEX_CARD_COMPLETE_RENRANEX");
            statNames.Add(33528, "LB_STAT_RENRANEX_CARD_COMPLETE_TRIPLE");
            statNames.Add(33529, "LB_STAT_RENRANEX_GAMES_PLAYED_RENRANEX");
            statNames.Add(33530, "LB_STAT_RENRANEX_GAMES_PLAYED_TRIPLE");
            statNames.Add(33531, "LB_STAT_RENRANEX_GAMES_WON_RENRANEX");
            statNames.Add(33532, "LB_STAT_RENRANEX_GAMES_WON_TRIPLE");
            statNames.Add(33533, "LB_STAT_MAX_NUMBER_RENRANEX_IN_RENRANEX");
            statNames.Add(33534, "LB_STAT_MAX_NUMBER_RENRANEX_IN_TRIPLE");
            statNames.Add(33535, "LB_STAT_RENRANEX_JACKPOT");


            statNames.Add(33537, "LB_STAT_RENRANEX_GAMES_PLAYED_PARTYMODE");
            statNames.Add(33538, "LB_STAT_RENRANEX_GAMES_WON_PARTYMODE");
            statNames.Add(33539, "LB_STAT_RENRANEX_TOP_3_PARTYMODE");
            statNames.Add(33540, "LB_STAT_RENRANEX_TOP_3_LAST_10_SEC_PARTYMODE");
            statNames.Add(33541, "LB_STAT_RENRANEX_PLAYED_TIME_PARTYMODE");
        }

        protected internal override AbstractGameResultsInfoPanel createGameResultsInfo(SRoundResult.Entry e,
            BasicPlayer player)
        {
            // Expects the round message to be an SYARoundResult that holds an entry under the
            // player's name; it supplies the score breakdown that the generic entry lacks.
            var entry = ((SYARoundResult) m).entryHash.Get(e.name);
            // Labels and values are matched by position, so the two arrays must stay in the same
            // order and have the same length.
            var names = new[]
            {
                Env.GetString(DefaultKeySet.LB_SCORE), Env.GetString("LB_TOTAL_BOTTOM_SCORE"),
                Env.GetString("LB_TOTAL_TOP_SCORE"), Env.GetString("LB_RENRANEXS_THROWN")
            };
            var values = new[]
                {
                    Convert.ToString(entry.scores), Convert.ToString(entry.totalBottomPoints),
                    Convert.ToString(entry.totalTopPoints), Convert.ToString(entry.renraNexs)
                };
            return BasicGameStatInfoPanel.Create(names, values);
        }

        protected override void initImpl()
        {
            base.initImpl();
            // Only party mode needs the next-round delay; other modes leave the controls panel as
            // the base set it up.
            if (Env.GetBoolean("PARTYMODE", false))
            {
                // The local copy shadows the field. When the message is not an SYARoundResult, the
                // panel is left alone.
                SYARoundResult m = (this.m as SYARoundResult);
                if (m != null)
                {
                    this.controlsPanel.init(false, false, m.nextRoundDelay);
                }
            }
        }

        public override string getPlaceLabel(SRoundResult.Entry e)
        {
            // Places are zero-based, so place 0 is shown as "1".
            return (e.place + 1).ToString();
        }
    }
}
