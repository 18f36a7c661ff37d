/*
 * Inbound notice of a finished round carrying the round id, money, xp and place. gameId is present
 * on the wire only from version 1.
 */
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using System.Text;
using System.IO;


namespace com.selmeren.client.nio.cmd
{
	public sealed class SGameFinishedNotify : Msg
    {
		public long roundId;

		public long money;

		public int xp;

		public int place;

		public int gameId;

		public SGameFinishedNotify() : base(280)
		{
		}

		protected internal override void readImpl(BinaryReader @in)
		{
			roundId = @in.ReadInt64();
			money = @in.ReadInt64();
			xp = @in.ReadInt32();
			place = @in.ReadInt32();
            // Below version 1, gameId is not read and keeps its default of 0, which toStringImpl
            // still prints.
            if (version >= 1)
            {
                gameId = @in.ReadInt32();
            }
		}

		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",roundId=");
			@out.Append(roundId);
			@out.Append(",money=");
			@out.Append(money);
			@out.Append(",xp=");
			@out.Append(xp);
			@out.Append(",place=");
			@out.Append(place);
            @out.Append(",gameId=");
            @out.Append(gameId);
        }
	}
}
