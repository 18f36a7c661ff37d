/*
 * Holds the state needed to restore a game, including per-die values, hold flags and a roll count,
 * as public fields on a sealed SRestoreGame subclass.
 */
using com.selmeren.client.nio.cmd;


namespace games.renranex.common.cmd
{
    public sealed class SYARestoreMsg : SRestoreGame
    {
        public int currentPlayerId;
        public byte mode;
        public long gsid;
        public int moveTime;
        public long jackpot;
        public long pot;

        public byte[] diceValues;
        public bool[] diceHolded;
        public byte rollCount;
        public YAPlayerSnoopItem[] players;
        public long[] winnings;
        public int[] cups;

        public int[] dice;
        public int currentTime;

        /// <summary>
        /// Chains to the two-argument constructor with gameId and whoMoveUID both zero; no fields
        /// are set, so the arrays stay null until assigned.
        /// </summary>
        public SYARestoreMsg() : this(0, 0)
        {
        }
        public SYARestoreMsg(int gameId, int whoMoveUID) : base(gameId, whoMoveUID)
        {
        }
    }
}
