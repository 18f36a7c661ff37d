/*
 * Describes one game as read from the stream: ids, player limit, status, rule variant, creator
 * name, two 64-bit values and a list of player names. It also declares public constants for
 * setting bits and game parameter keys for other code to use. Only reading and logging are
 * overridden.
 */
using System;
using System.IO;
using System.Text;
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{

    public class SAddGame : Msg
    {

        /// <summary>
        /// Each flag is a distinct single bit, so flags combine with bitwise OR and are tested with
        /// AND; for example, VISIBLE | RATED is 0x5.
        /// </summary>
        public const long VISIBLE = 0x00000001;
        public const long QUEUE_MODE = 0x00000002;
        public const long RATED = 0x00000004;
        public const long VIP_OPTIONS = 0x00000008;
        public const long NO_SNOOPERS = 0x00000010;
        public const long VIPS_ONLY = 0x00000020;
        public const long SUPER_VIPS_ONLY = 0x00000040;
        public const long NO_GUESTS = 0x00000080;
        public const long CREATOR_APPROVAL = 0x00000100;
        public const long INVITES_ONLY = 0x00000200;
        public const long DISABLE_PERKS = 0x00000400;

        /// <summary>
        /// Game parameter keys of the dice game, sent in the add and update game messages. The
        /// keys from 34 on are its rule slots; NUM_HUMAN is the seat key, whose change can change
        /// the count of human players.
        /// </summary>
        public const int NUM_HUMAN = 5;
        public const int MODE = 34;
        public const int JOIN = 35;
        public const int TURN_MODE = 36;
        public const int MY_PLACE = 37;
        public const int MY_SCORE = 38;
        public const int FINISHED = 39;
        public const int CURRENT_TIME = 40;
        public const int YAHTZEE_PLAYER_DATA = 50;

        public int gameId;
        public int maxPlayers;
        public int status;
        public int ruleVariant;
        public string creator;
        public long gsid;
        public long settings;
        public string[] players;

        /// <summary>
        /// Fields keep their default values of 0 or null until readImpl fills them.
        /// </summary>
        public SAddGame() : base(164)
        {
        }

        protected internal override void readImpl(BinaryReader @in)
        {
            gameId = @in.ReadInt32();
            maxPlayers = @in.ReadInt32();
            status = @in.ReadInt32();
            ruleVariant = @in.ReadInt32();
            creator = readString(@in);
            gsid = @in.ReadInt64();
            settings = @in.ReadInt64();
            // Players are read last, through the ASCII string-array reader, unlike creator, which
            // uses readString.
            players = readStringArrayASCII(@in);
        }

        protected internal override void toStringImpl(StringBuilder @out)
        {
            @out.Append(",gameId=");
            @out.Append(gameId);
            @out.Append(",maxPlayers=");
            @out.Append(maxPlayers);
            @out.Append(",status=");
            @out.Append(status);
            @out.Append(",ruleVariant=");
            @out.Append(ruleVariant);
            @out.Append(",creator=");
            @out.Append(creator);
            @out.Append(",gsid=");
            @out.Append(gsid);
            @out.Append(",settings=");
            @out.Append(settings);
            @out.Append(",players=");
            // Only the number of players is logged, or null when the array is null.
            @out.Append(players != null ? Convert.ToString(players.Length) : "null");
        }

    }

}
